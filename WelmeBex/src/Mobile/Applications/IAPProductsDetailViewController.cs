/*
 * Shows one in-app product: its localized title and description, and a single button whose title,
 * color and enabled state follow the product's purchase and download state. determineButtonState
 * works out that state from the purchase manager and the product's download info.
 * updateUIForButtonState then draws it through the show helpers and updateButtonTitleAndColor.
 * While the screen is visible it listens to the purchase manager, and each event for this product
 * recomputes the state and redraws the button, adding an alert for failures. A tap on the button
 * buys, downloads, updates or cancels according to the state last computed.
 */
using System;
using UIKit;
using Foundation;
using WelmeBex.Utilities;
using WelmeBex.Shared.InAppPurchasing;
using WelmeBex.Mobile.Common;

namespace WelmeBex.Mobile.Applications
{
	[Foundation.Register("IAPProductsDetailViewController")]
	public partial class IAPProductsDetailViewController : UIViewController
	{
		/// <summary>
		/// Gap in points above the title label when the status bar is 20 points high;
		/// ViewDidLayoutSubviews adds to it for taller bars.
		/// </summary>
		const float TopOffsetToProductTitle = 10f;
		WelmeBex.Shared.InAppPurchasing.InAppProductViewModel productViewModel;
		/// <summary>
		/// Set only by determineButtonState; read by updateUIForButtonState, ViewWillAppear and
		/// HandleBuyButtonClicked.
		/// </summary>
		ButtonState buttonState;
		/// <summary>
		/// The app's purchase manager, under the name that this screen's code gives it.
		/// </summary>
		static InAppPurchaseManager InAppPurchaseManager { get { return InAppPurchaseManager.Current; } }

		enum ButtonState
		{
			ShowPrice,
			Buy,
			Purchasing,
			Download,
			Update,
			Downloading,
			Purchased,
		}

		/// <summary>
		/// Only stores the product; ViewDidLoad fills the screen from it.
		/// </summary>
		internal IAPProductsDetailViewController(WelmeBex.Shared.InAppPurchasing.InAppProductViewModel product)
		{
			productViewModel = product;
		}

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			Title = NSBundle.MainBundle.LocalizedString(productViewModel.LocalizedTitleResourceKey, "");
			descriptionTextView.Text = NSBundle.MainBundle.LocalizedString(productViewModel.LocalizedDescriptionResourceKey, "");
			titleLabel.Text = Title;

			// The button shows the state now, and is redrawn by updateUIForButtonState when
			// manager events arrive.
			determineButtonState();
			updateUIForButtonState();

			setupUITheme();
		}

		public override void ViewDidLayoutSubviews()
		{
			base.ViewDidLayoutSubviews();

			nfloat iPadScalar = UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone ? 1.0f : 1.2f;
			// Only the status bar height above 20 points moves the title, and off the phone it is
			// scaled by 1.2. A 20-point bar gives 10; a 44-point bar gives 10 + 24 = 34 on a phone
			// and 10 + 28.8 = 38.8 on an iPad.
			nfloat topOffset = TopOffsetToProductTitle + ((UIApplication.SharedApplication.StatusBarFrame.Height - 20) * iPadScalar);

			titleLabelTop.Constant = topOffset;
		}

		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);

			// Every subscription here has a matching removal in ViewWillDisappear, so they come back
			// each time the screen does. Keep the two lists in sync when adding events.
			InAppPurchaseManager.WaitingOnContentDownload += HandleWaitingOnContentDownload;
			InAppPurchaseManager.ProductPurchasedOrRestored += HandleProductPurchasedOrRestored;
			InAppPurchaseManager.PurchaseDeferred += HandlePurchaseDeferred;
			InAppPurchaseManager.ProductContentDownloadUpdated += HandleContentDownloadUpdated;
			InAppPurchaseManager.ProductContentDownloadRequiresRestoreOfAllProducts += HandleContentDownloadRequiresRestoreOfAllProducts;
			InAppPurchaseManager.PurchaseFailedOrUserCanceled += HandlePurchaseFailedOrUserCanceled;
			InAppPurchaseManager.RestoreFailed += HandleRestoreFailedOrUserCanceled;
			InAppPurchaseManager.RestoreUserCancelled += HandleRestoreFailedOrUserCanceled;
			InAppPurchaseManager.UnableToDownloadContent += HandleUnableToDownloadContent;
			InAppPurchaseManager.UnableToSaveDownloadedContent += HandleUnableToSaveDownloadedContent;

			buyButton.TouchUpInside += HandleBuyButtonClicked;

			// A download already under way when the screen reappears shows its size: a
			// ContentLength of 5242880 bytes divides by 1048576 to 5, giving the title 5MB
			// Downloading.
			if (buttonState == ButtonState.Downloading && productViewModel.DownloadInfo != null)
			{
				NSNumber mb = NSNumber.FromDouble(productViewModel.DownloadInfo.ContentLength / (double)(1024 * 1024));
				updateButtonTitleAndColor(mb + "MB  " + NSBundle.MainBundle.LocalizedString("Downloading", ""), buyButton.BackgroundColor, true);
				UIView.CommitAnimations();
			}
		}

		public override void ViewWillDisappear(bool animated)
		{
			base.ViewWillDisappear(animated);

			InAppPurchaseManager.WaitingOnContentDownload -= HandleWaitingOnContentDownload;
			InAppPurchaseManager.ProductPurchasedOrRestored -= HandleProductPurchasedOrRestored;
			InAppPurchaseManager.PurchaseDeferred -= HandlePurchaseDeferred;
			InAppPurchaseManager.ProductContentDownloadUpdated -= HandleContentDownloadUpdated;
			InAppPurchaseManager.ProductContentDownloadRequiresRestoreOfAllProducts -= HandleContentDownloadRequiresRestoreOfAllProducts;
			InAppPurchaseManager.PurchaseFailedOrUserCanceled -= HandlePurchaseFailedOrUserCanceled;
			InAppPurchaseManager.RestoreFailed -= HandleRestoreFailedOrUserCanceled;
			InAppPurchaseManager.RestoreUserCancelled -= HandleRestoreFailedOrUserCanceled;
			InAppPurchaseManager.UnableToDownloadContent -= HandleUnableToDownloadContent;
			InAppPurchaseManager.UnableToSaveDownloadedContent -= HandleUnableToSaveDownloadedContent;

			buyButton.TouchUpInside -= HandleBuyButtonClicked;
		}

		#region Event Handlers
		/// <summary>
		/// Each product-specific handler ignores events for other products, then recomputes the
		/// state and redraws the button through UpdateUIAnimated.
		/// </summary>
		void HandleWaitingOnContentDownload(object sender, InAppPurchaseProductIdentifierEventArgs e)
		{
			if (productViewModel.ProductIdentifier == e.ProductIdentifier)
			{
				determineButtonState();
				UpdateUIAnimated(updateUIForButtonState);
			}
		}

		void HandleProductPurchasedOrRestored(object sender, InAppPurchaseProductIdentifierEventArgs e)
		{
			if (productViewModel.ProductIdentifier == e.ProductIdentifier)
			{
				determineButtonState();
				UpdateUIAnimated(updateUIForButtonState);
			}
		}

		/// <summary>
		/// A deferral carries no product identifier, so every open detail screen reacts. The state is
		/// recomputed: IsBusy shows the purchasing title, otherwise the product's own state. The UI
		/// change is marshalled to the main thread.
		/// </summary>
		void HandlePurchaseDeferred(object sender, EventArgs e)
		{
			determineButtonState();
			if (InAppPurchaseManager.IsBusy)
			{
				this.InvokeOnMainThread(showPurchasingUI);
			}
			else
			{
				UpdateUIAnimated(updateUIForButtonState);
			}
		}

		void HandleContentDownloadUpdated(object sender, InAppPurchaseDownloadEventArgs e)
		{
			if (productViewModel.ProductIdentifier == e.ProductIdentifier)
			{
				// A download under way is the product's download info; a finished one leaves none.
				productViewModel.DownloadInfo = e.Download.State == DownloadState.Completed ? null : e.Download;
				determineButtonState();
				this.InvokeOnMainThread(() =>
				{
					// Progress is a fraction, so 0.42 shows as 42%. This title is drawn directly
					// rather than through buttonState.
					NSNumber percentComplete = NSNumber.FromDouble(e.Download.Progress * 100.0f);
					updateButtonTitleAndColor(percentComplete + "%  " + NSBundle.MainBundle.LocalizedString("Downloading", ""), buyButton.BackgroundColor, true);
					UIView.CommitAnimations();
				});
			}
		}

		void HandleContentDownloadRequiresRestoreOfAllProducts(object sender, InAppPurchaseProductEventArgs e)
		{
			if (productViewModel.ProductIdentifier == e.ProductIdentifier)
			{
				determineButtonState();
				UpdateUIAnimated(updateUIForButtonState);
			}
		}

		/// <summary>
		/// An alert appears here for a failure of this product that the user did not cancel. A null
		/// or blank error description falls back to the generic text.
		/// </summary>
		void HandlePurchaseFailedOrUserCanceled(object sender, InAppPurchaseFailedOrUserCanceledEventArgs e)
		{
			string message = NSBundle.MainBundle.LocalizedString("Purchase could not be completed.", "");
			if (e.Error != null && !string.IsNullOrWhiteSpace(e.Error.LocalizedDescription))
			{
				message = e.Error.LocalizedDescription;
			}
			if (!e.UserCanceled && productViewModel.ProductIdentifier == e.ProductIdentifier)
				showMsg(NSBundle.MainBundle.LocalizedString("Purchase Error", ""), message, null, null, null, null);
			// Unlike the alert, the recompute and redraw happen for any product and also for user
			// cancels.
			determineButtonState();
			UpdateUIAnimated(updateUIForButtonState);
		}

		/// <summary>
		/// Serves both RestoreFailed and RestoreUserCancelled. Only arguments that carry an error
		/// raise an alert, whose text is the error's Message, or the generic restore text when that
		/// is blank. The button is redrawn either way.
		/// </summary>
		void HandleRestoreFailedOrUserCanceled(object sender, InAppPurchaseErrorEventArgs e)
		{
			if (e != null && e.Error != null)
			{
				string message = NSBundle.MainBundle.LocalizedString("Restore could not be completed.", "");
				if (!string.IsNullOrWhiteSpace(e.Error.Message))
				{
					message = e.Error.Message;
				}
				showMsg(NSBundle.MainBundle.LocalizedString("Restore Error", ""), message, null, null, null, null);
			}
			determineButtonState();
			UpdateUIAnimated(updateUIForButtonState);
		}

		void HandleUnableToDownloadContent(object sender, InAppPurchaseProductEventArgs e)
		{
			if (productViewModel.ProductIdentifier == e.ProductIdentifier)
			{
				// The button is redrawn before the alert is shown.
				determineButtonState();
				UpdateUIAnimated(updateUIForButtonState);
				string title = NSBundle.MainBundle.LocalizedString("Unable to Download", "");
				string message = NSBundle.MainBundle.LocalizedString("Content could not be downloaded at this time.", "");
				showMsg(title, message, null, null, null, null);
			}
		}

		void HandleUnableToSaveDownloadedContent(object sender, InAppPurchaseProductErrorEventArgs e)
		{
			if (productViewModel.ProductIdentifier == e.ProductIdentifier)
			{
				determineButtonState();
				UpdateUIAnimated(updateUIForButtonState);
				string title = NSBundle.MainBundle.LocalizedString("Downloaded Content Save Error", "");
				string message = NSBundle.MainBundle.LocalizedString("The downloaded content could not be saved to the user's device. Please free up space on the device and try again.", "");
				showMsg(title, message, null, null, null, null);
			}
		}

		/// <summary>
		/// Acts on the state last computed. ShowPrice, Downloading and Purchased do nothing;
		/// Purchasing cancels the manager's request while the manager is busy. Buy, Download and
		/// Update go to PurchaseAsync, and a true result sets the two app flags.
		/// </summary>
		async void HandleBuyButtonClicked(object sender, EventArgs e)
		{
			switch (buttonState)
			{
				case ButtonState.ShowPrice:
					break;

				case ButtonState.Downloading:
					break;

				case ButtonState.Purchased:
					break;

				case ButtonState.Purchasing:
					if (InAppPurchaseManager.IsBusy)
					{
						InAppPurchaseManager.CancelRequest();
					}
					break;

				default:
					if (await productViewModel.PurchaseAsync())
					{
						MainApplicationActivity.AppShouldUpdateTCShort = true;
						MainApplicationActivity.ShouldSendUserPurchasesToWS = true;
					}
					break;
			}
			// The redraw uses buttonState as it stands; the manager's event handlers are what
			// recompute it.
			UpdateUIAnimated(updateUIForButtonState);
		}
		#endregion

		void setupUITheme()
		{
			// The right bar item is tinted only when there is one; the lines after it need the
			// screen to sit inside a navigation controller.
			base.NavigationItem.RightBarButtonItem?.TintColor = NavController.RightBarButtonColor;
			base.NavigationController.NavigationBar.BarTintColor = NavController.NavBarBarTintColor;
			base.NavigationController.NavigationBar.TintColor = NavController.NavBarTintColor;
			base.NavigationController.NavigationBar.Translucent = NavController.NavBarTranslucent;
			base.NavigationController.NavigationBar.TitleTextAttributes = NavController.NavBarTextAttributes;
		}

		/// <summary>
		/// The checks run in order and the first match wins, so a busy manager gives Purchasing
		/// whatever the product. A purchased product is Purchased with no download info,
		/// Downloading with a Waiting download, and Update with any other download state. An
		/// unpurchased product is Download when it has download info, ShowPrice when it is free,
		/// and Buy otherwise. Example: purchased, download Waiting, manager idle gives Downloading.
		/// </summary>
		void determineButtonState()
		{
			if (InAppPurchaseManager.IsBusy)
			{
				buttonState = ButtonState.Purchasing;
				return;
			}

			if (InAppPurchaseManager.IsProductPurchased(productViewModel.ProductIdentifier))
			{
				if (productViewModel.DownloadInfo == null)
				{
					buttonState = ButtonState.Purchased;
				}
				else
				{
					switch (productViewModel.DownloadInfo.State)
					{
						case WelmeBex.Shared.InAppPurchasing.DownloadState.Waiting:
							buttonState = ButtonState.Downloading;
							break;

						default:
							buttonState = ButtonState.Update;
							break;
					}
				}
			}
			else if (productViewModel.DownloadInfo != null)
			{
				buttonState = ButtonState.Download;
			}
			else if (productViewModel.IsFree)
			{
				buttonState = ButtonState.ShowPrice;
			}
			else
			{
				buttonState = ButtonState.Buy;
			}
		}

		/// <summary>
		/// Sends each state to its helper, then commits the animations; Purchasing uses the same
		/// helper that HandlePurchaseDeferred calls directly.
		/// </summary>
		void updateUIForButtonState()
		{
			switch (buttonState)
			{
				case ButtonState.ShowPrice:
					showPriceUI();
					break;

				case ButtonState.Buy:
					showBuyUI();
					break;

				case ButtonState.Purchasing:
					showPurchasingUI();
					break;

				case ButtonState.Download:
					showDownloadUI();
					break;

				case ButtonState.Update:
					showUpdateUI();
					break;

				case ButtonState.Downloading:
					showDownloadingUI();
					break;

				case ButtonState.Purchased:
					showProductPurchasedUI();
					break;

				default:
					break;
			}

			UIView.CommitAnimations();
		}

		/// <summary>
		/// Buy and ShowPrice share the localized price title and differ only in whether the button
		/// is enabled.
		/// </summary>
		void showBuyUI()
		{
			string title = NSBundle.MainBundle.LocalizedString(productViewModel.LocalizedPriceResourceKey, "");
			UIColor color = buyButton.BackgroundColor;
			updateButtonTitleAndColor(title, color, true);
		}

		void showPurchasingUI()
		{
			string title = NSBundle.MainBundle.LocalizedString("Purchasing", "");
			UIColor color = buyButton.BackgroundColor;
			updateButtonTitleAndColor(title, color, true);
		}

		void showPriceUI()
		{
			string title = NSBundle.MainBundle.LocalizedString(productViewModel.LocalizedPriceResourceKey, "");
			UIColor color = buyButton.BackgroundColor;
			updateButtonTitleAndColor(title, color, false);
		}

		/// <summary>
		/// Purchased leaves the button disabled, so it sends no further taps.
		/// </summary>
		void showProductPurchasedUI()
		{
			string title = NSBundle.MainBundle.LocalizedString("Purchased", "");
			UIColor color = buyButton.BackgroundColor;
			updateButtonTitleAndColor(title, color, false);
		}

		/// <summary>
		/// The Download state is titled Download and leaves the button enabled, so a tap goes to
		/// PurchaseAsync.
		/// </summary>
		void showDownloadUI()
		{
			string title = NSBundle.MainBundle.LocalizedString("Download", "");
			UIColor color = buyButton.BackgroundColor;
			updateButtonTitleAndColor(title, color, true);
		}

		/// <summary>
		/// determineButtonState picks Downloading and Update only when DownloadInfo is set; the
		/// size shown is ContentLength divided by 1048576.
		/// </summary>
		void showDownloadingUI()
		{
			NSNumber mb = NSNumber.FromDouble(productViewModel.DownloadInfo.ContentLength / (double)(1024 * 1024));
			string title = mb + "MB  " + NSBundle.MainBundle.LocalizedString("Downloading", "");
			UIColor color = buyButton.BackgroundColor;
			updateButtonTitleAndColor(title, color, true);
		}

		/// <summary>
		/// Update is the only state drawn blue; like Downloading, its title carries the download
		/// size in MB.
		/// </summary>
		void showUpdateUI()
		{
			NSNumber mb = NSNumber.FromDouble(productViewModel.DownloadInfo.ContentLength / (double)(1024 * 1024));
			string title = mb + "MB  " + NSBundle.MainBundle.LocalizedString("Update", "");
			UIColor color = UIColor.Blue;
			updateButtonTitleAndColor(title, color, true);
		}

		/// <summary>
		/// The same title is set for the normal, highlighted and selected states, so it doesn't
		/// change while the button is pressed.
		/// </summary>
		void updateButtonTitleAndColor(string title, UIColor color, bool enabled)
		{
			buyButton.Enabled = enabled;
			buyButton.BackgroundColor = color;
			buyButton.SetTitle(title, UIControlState.Normal);
			buyButton.SetTitle(title, UIControlState.Highlighted);
			buyButton.SetTitle(title, UIControlState.Selected);
		}
	}
}
