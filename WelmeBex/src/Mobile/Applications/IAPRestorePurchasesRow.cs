/*
 * A table cell that offers to restore purchases through a single label, which turns grey when the
 * row is disabled. Create builds the row in code and uses the cell's own TextLabel as the label
 * outlet.
 */
using System;
using UIKit;
using Foundation;
using CoreGraphics;
using WelmeBex.Mobile.Common;

namespace WelmeBex.Mobile.Applications
{
	[Foundation.Register("IAPRestorePurchasesRow")]
	public class IAPRestorePurchasesRow : UITableViewCell
	{
		public static readonly string CellReuseIdentifier = "IAPRestorePurchasesRow";
		public static readonly UINib Nib = UINib.FromName(CellReuseIdentifier, NSBundle.MainBundle);
		public static readonly NSString Key = new NSString(CellReuseIdentifier);
		/// <summary>
		/// False until SetIsEnabled is called, so a new row draws grey.
		/// </summary>
		bool isEnabled;

		[Outlet]
		UILabel restorePurchasesLabel { get; set; }

		public IAPRestorePurchasesRow(nint handle) : base((IntPtr)handle)
		{
		}

		/// <summary>
		/// The row with the outlet its nib would give it: its label is the cell's own.
		/// </summary>
		internal static IAPRestorePurchasesRow Create()
		{
			var row = new IAPRestorePurchasesRow(0);
			row.restorePurchasesLabel = row.TextLabel;
			row.restorePurchasesLabel.Text = "Restore Purchases";
			return row;
		}

		public override void LayoutSubviews()
		{
			base.LayoutSubviews();
			SelectionStyle = UITableViewCellSelectionStyle.None;

			setupUIStyles();
		}

		/// <summary>
		/// The label's Enabled flag changes at once; its color follows on the next LayoutSubviews.
		/// </summary>
		public void SetIsEnabled(bool isEnabled)
		{
			this.isEnabled = isEnabled;
			restorePurchasesLabel.Enabled = this.isEnabled;
		}
		
		void setupUIStyles()
		{
			restorePurchasesLabel.TextColor = isEnabled ? WelmeBex.Mobile.Common.StandardColors.BorderColor : UIColor.Gray;
		}

		void ReleaseDesignerOutlets()
		{
			if (restorePurchasesLabel != null)
			{
				restorePurchasesLabel.Dispose();
				restorePurchasesLabel = null;
			}
		}
	}
}
