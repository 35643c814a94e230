using System;
using System.CodeDom.Compiler;
using Foundation;
using UIKit;
using WelmeBex.Shared.InAppPurchasing;
using CoreGraphics;
using WelmeBex.Shared.Application;
using WelmeBex.Shared.Application.MobileApplication;
using WelmeBex.Mobile.Applications;

namespace WelmeBex.Mobile.Applications
{
	[Register ("IAPProductRow")]
	public class IAPProductRow : UITableViewCell
	{
		public static readonly string CellReuseIdentifier = "ProductCell";
		public static readonly NSString Key = new NSString (CellReuseIdentifier);
		public static UINib Nib;

		ButtonStateAction buttonStateAction = ButtonStateAction.None;
		IDownloadManager downloadManager;
		InAppProductViewModel productViewModel;

		public Action DownloadAction { get; }

        public UIButton DownloadActionButton { get; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static IAPProductRow ()
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IAPProductRow (IntPtr handle) : base (handle)
		{
			// Note: this .ctor should not contain any initialization logic.
		}

		/// <summary>
		/// The cell with the outlets its nib would give it: the title and price are the cell's own labels, and the
		/// download's progress and status show beneath them.
		/// </summary>
		internal static IAPProductRow Create ()
		{
			var row = new IAPProductRow (IntPtr.Zero) {
				downloadActionButton = new UIButton (), downloadActionButtonWidth = new NSLayoutConstraint (),
				downloadProgressBar = new UIProgressView (), downloadStatusLabel = new UILabel (), purchasedImage = new UIImageView (),
				priceLabelTrailingMargin = new NSLayoutConstraint (), titleLabelLeadingMargin = new NSLayoutConstraint ()
			};
			row.titleLabel = row.TextLabel;
			row.priceLabel = row.DetailTextLabel;
			row.ContentView.AddSubview (row.downloadProgressBar);
			row.ContentView.AddSubview (row.downloadStatusLabel);
			return row;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void InitializeCell (InAppProductViewModel productViewModel, IDownloadManager downloadManager)
		{
			this.productViewModel = productViewModel;
			this.downloadManager = downloadManager;

			titleLabel.Text = productViewModel.Title;
			priceLabel.Text = productViewModel.LocalizedPriceResourceKey;

			setupUIStyles ();
			updateUIForProduct ();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void updateUIForProduct ()
		{
			// A reused cell shows its price and the button's own tint again; only the purchased state
			// hides the one and tints the other blue.
			priceLabel.Hidden = false;
			downloadActionButton.TintColor = null;

			switch (productViewModel.State)
			{
			case IAPProductState.FailedDownload:
				displayFailedDownloadView ();
				break;

			case IAPProductState.NotPurchased:
				displayNotPurchasedView ();
				break;

			case IAPProductState.Purchased:
				downloadActionButton.TintColor = UI.OBDFusionBlue;
				displayPurchasedView ();
				break;

			case IAPProductState.Waiting:
				displayDownloadWaitingView ();
				break;

			case IAPProductState.Downloading:
				displayActiveDownloadView ();
				break;

			case IAPProductState.PausedDownload:
				displayDownloadPausedView ();
				break;
			}

			updatePurchaseAndDownloadStatusImageFromState ();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void setupUIStyles ()
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void displayActiveDownloadView ()
		{
			if (buttonStateAction != ButtonStateAction.Stop)
				downloadActionButton.SetImage (UIImage.FromFile ("Graphics/PlainImages/ic_stop_grey.png"), UIControlState.Normal);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void displayFailedDownloadView ()
		{
			if (buttonStateAction != ButtonStateAction.Retry)
				downloadActionButton.SetImage (UIImage.FromFile ("Graphics/PlainImages/ic_refresh_grey.png"), UIControlState.Normal);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void displayDownloadPausedView ()
		{
			if (buttonStateAction != ButtonStateAction.Resume)
				downloadActionButton.SetImage (UIImage.FromFile ("Graphics/PlainImages/ic_play_grey.png"), UIControlState.Normal);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void displayDownloadWaitingView ()
		{
			if (buttonStateAction != ButtonStateAction.Waiting)
				downloadActionButton.SetImage (UIImage.FromFile ("Graphics/PlainImages/ic_download_grey.png"), UIControlState.Normal);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void displayDownloadView ()
		{
			if (buttonStateAction != ButtonStateAction.Pause)
				downloadActionButton.SetImage (UIImage.FromFile ("Graphics/PlainImages/ic_pause_grey.png"), UIControlState.Normal);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void displayPurchasedView ()
		{
			downloadStatusLabel.Hidden = true;
			priceLabel.Hidden = true;
			downloadProgressBar.Hidden = true;

			if (buttonStateAction != ButtonStateAction.Start)
				downloadActionButton.SetImage (UIImage.FromFile ("Graphics/PlainImages/ic_play_grey.png"), UIControlState.Normal);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void displayNotPurchasedView ()
		{
			if (buttonStateAction != ButtonStateAction.Start)
				downloadActionButton.SetImage (UIImage.FromFile ("Graphics/PlainImages/ic_download_grey.png"), UIControlState.Normal);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void updatePurchaseAndDownloadStatusImageFromState ()
		{
			priceLabelTrailingMargin.Constant = 16f;
			titleLabelLeadingMargin.Constant = 16f;
			purchasedImage.Hidden = true;
			purchasedImage.Image = null;
			purchasedImage.UserInteractionEnabled = true;
			downloadActionButtonWidth.Constant = 0;
			downloadProgressBar.Hidden = true;
			downloadStatusLabel.Hidden = true;

			switch (productViewModel.State)
			{
			case IAPProductState.NotPurchased:
				priceLabelTrailingMargin.Constant = 37f;
				titleLabelLeadingMargin.Constant = 37f;
				purchasedImage.Hidden = false;
				downloadActionButtonWidth.Constant = 31;
				break;

			case IAPProductState.Downloading:
				priceLabelTrailingMargin.Constant = 37f;
				titleLabelLeadingMargin.Constant = 37f;
				purchasedImage.Hidden = false;
				downloadProgressBar.Hidden = false;
				downloadStatusLabel.Hidden = false;
				downloadActionButtonWidth.Constant = 31;
				downloadProgressBar.Progress = downloadManager.ActiveDownloads [productViewModel.ProductIdentifier].Progress;
				downloadStatusLabel.Text = downloadManager.ActiveDownloads [productViewModel.ProductIdentifier].UIFileSize;
				break;

			case IAPProductState.Waiting:
				priceLabelTrailingMargin.Constant = 37f;
				titleLabelLeadingMargin.Constant = 37f;
				purchasedImage.Hidden = false;
				downloadProgressBar.Hidden = true;
				downloadStatusLabel.Hidden = false;
				downloadActionButtonWidth.Constant = 31;
				downloadStatusLabel.Text = "Waiting for download...";
				break;

			case IAPProductState.FailedDownload:
				priceLabelTrailingMargin.Constant = 37f;
				titleLabelLeadingMargin.Constant = 37f;
				purchasedImage.Hidden = false;
				purchasedImage.UserInteractionEnabled = false;
				downloadActionButtonWidth.Constant = 31;
				downloadStatusLabel.Text = "Failed";
				downloadStatusLabel.Hidden = false;
				break;

			case IAPProductState.Purchased:
				priceLabelTrailingMargin.Constant = 37f;
				titleLabelLeadingMargin.Constant = 37f;
				purchasedImage.Hidden = false;
				downloadActionButtonWidth.Constant = 31;
				purchasedImage.Image = UIImage.FromFile ("Graphics/PlainImages/ic_verified.png");
				break;
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void determineDownloadActionFromButtonState ()
		{
		}

		[Outlet]
		UIButton downloadActionButton { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		NSLayoutConstraint downloadActionButtonWidth { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		UIProgressView downloadProgressBar { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		UILabel downloadStatusLabel { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		UILabel priceLabel { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		NSLayoutConstraint priceLabelTrailingMargin { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		UIImageView purchasedImage { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		UILabel titleLabel { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

		[Outlet]
		NSLayoutConstraint titleLabelLeadingMargin { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }
        
		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UILabel supportedVehiclesLabel { 
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ReleaseDesignerOutlets ()
		{
		}

		enum ButtonStateAction
		{
			None,
			Pause,
			Retry,
			Start,
			Stop,
			Resume,
			Waiting,
		}
	}
}
