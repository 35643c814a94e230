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
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PIDGridViewCell (IntPtr handle) : base (handle)
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RegisterCell (UITableView tableView)
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetValues (WelmeBex.OBD2.PID pid, string pidValue, WelmeBex.Utilities.PIDStatistics statistics, WelmeBex.OBD2.UnitSystem unitSystem)
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void styleCell ()
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void SetLabelToNoValue (UILabel label)
		{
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
		}
	}
}
