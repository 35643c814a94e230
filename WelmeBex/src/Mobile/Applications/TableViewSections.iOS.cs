using System;
using System.CodeDom.Compiler;
using CoreGraphics;
using Foundation;
using UIKit;
using WelmeBex.Shared.Controllers;
using WelmeBex.Mobile.Applications;

namespace WelmeBex.Mobile.Applications
{
	[Register ("PIDGridViewCell")]
	public class PIDGridViewCell : UITableViewCell
	{
		public static readonly NSString Key = new NSString ("PIDGridViewCell");
		public static readonly UINib Nib;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static PIDGridViewCell ()
		{
			Nib = UINib.FromName ("PIDGridViewCell", NSBundle.MainBundle);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PIDGridViewCell (IntPtr handle) : base (handle)
		{
			// The labels the nib lays out in the content view.
			foreach (var label in new[] { PidNameLabel = new UILabel (), ValueLabel = new UILabel (), MinLabel = new UILabel (), MeanLabel = new UILabel (), MaxLabel = new UILabel () })
				ContentView.AddSubview (label);
			styleCell ();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RegisterCell (UITableView tableView)
		{
			tableView.RegisterNibForCellReuse (Nib, Key);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetValues (WelmeBex.OBD2.PID pid, string pidValue, WelmeBex.Utilities.PIDStatistics statistics, WelmeBex.OBD2.UnitSystem unitSystem)
		{
			PidNameLabel.Text = pid.Name;
			ValueLabel.Text = pidValue;
			if (pidValue == null)
				SetLabelToNoValue (ValueLabel);
			if (statistics == null || statistics.Count == 0) {
				foreach (var label in new[] { MinLabel, MeanLabel, MaxLabel })
					SetLabelToNoValue (label);
				return;
			}
			MinLabel.Text = "Min " + FormatValue (pid, statistics.Minimum, unitSystem);
			MeanLabel.Text = "Mean " + FormatValue (pid, statistics.Mean, unitSystem);
			MaxLabel.Text = "Max " + FormatValue (pid, statistics.Maximum, unitSystem);
		}

		/// <summary>
		/// A metric value in the chosen unit system, with its unit.
		/// </summary>
		internal static string FormatValue (WelmeBex.OBD2.PID pid, double metricValue, WelmeBex.OBD2.UnitSystem unitSystem)
		{
			string unit;
			var value = WelmeBex.OBD2.UnitConversion.Convert (metricValue, pid.Unit, unitSystem, out unit);
			return value.ToString ("0.##") + " " + unit;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void styleCell ()
		{
			SelectionStyle = UITableViewCellSelectionStyle.None;
			PidNameLabel.Font = UIFont.BoldSystemFontOfSize (14);
			ValueLabel.Font = UIFont.SystemFontOfSize (20);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void SetLabelToNoValue (UILabel label)
		{
			label.Text = "-";
		}

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UILabel MaxLabel { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }
        
		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UILabel MeanLabel { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }
        
		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UILabel MinLabel { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UILabel PidNameLabel { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UILabel ValueLabel { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ReleaseDesignerOutlets ()
		{
			foreach (var label in new[] { MaxLabel, MeanLabel, MinLabel, PidNameLabel, ValueLabel })
				if (label != null)
					label.Dispose ();
			MaxLabel = MeanLabel = MinLabel = PidNameLabel = ValueLabel = null;
		}
	}
}
