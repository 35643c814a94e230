/*
 * Builds the in-app purchase screen when the view loads. It holds a subscription section with
 * purchase status, privacy, restore and feedback rows, followed by one row per store product
 * category, and each category opens IAPTableView inside its own navigation controller. Restore
 * outcomes are subscribed to only while the view is on screen. They are reported by alert unless
 * another controller is presented over this one. The remaining handlers dismiss the HUD, log load
 * or inventory errors, and replace the root with an empty catalog root.
 */
using System;

using Foundation;
using CoreGraphics;
using UIKit;
using MonoTouch.Dialog;

using WelmeBex.Shared.InAppPurchasing;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Utilities;
using BigTed;

namespace WelmeBex.Mobile.Applications
{
    public class IAPCategoryTableView : BaseDialogViewController
    {
        #region Fields

        /// <summary>
        /// The shared manager instance, used for purchase state, categories, restore and inventory
        /// queries.
        /// </summary>
        readonly InAppPurchaseManager appIAP;
        readonly ReceiptRequestManager receiptRequestManager;

        #endregion

        #region Constructors

        public IAPCategoryTableView()
            : base(UITableViewStyle.Grouped, null)
        {
            appIAP = InAppPurchaseManager.Current;
            receiptRequestManager = new ReceiptRequestManager();
        }

        #endregion

        #region UIViewController methods

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // The background pattern image sits behind a transparent table.
            var imagePath = GetResourceFileFullPath(CatalogResources.GetBackgroundPatternImage());

            var logo = new UIBackgroundImageView(imagePath);
            var tableView = TableView;
            tableView.BackgroundColor = UIColor.Clear;
            tableView.BackgroundView = logo;

            String title = NSBundle.MainBundle.LocalizedString("In-App Purchases", null);
            NavigationItem.Title = title;

            // Done both dismisses the screen and hides the network indicator, so the indicator
            // does not outlive the screen.
            var dismissatorButtonItem = new UIBarButtonItem(NSBundle.MainBundle.LocalizedString("Done", null), UIBarButtonItemStyle.Done, (s, e) =>
            {
                DismissViewController(true, null);
                StatusBar.HideNetworkActivity();
            });

            // place the done button at the left of the navigation control
            NavigationItem.LeftBarButtonItems = new[] { dismissatorButtonItem };

            // Purchase state is read once here, so the status rows reflect the moment the view
            // loaded.
            var purchasedFeatures = appIAP.GetPurchasedFeatures();

            var menu = new RootElement(title);

            var helpSection = new Section("Subscription Information")
                {
                    new StyledAppearanceElement(UITableViewCellStyle.Value1,
                        "Subscription Length",
                        "1 Month",
                        UITableViewCellAccessory.DisclosureIndicator,
                        CommonUIColors.DefaultTextColor)
                    {
                    }
                };

            // Deferred shows a merchant status row. Any other state except Purchased shows Auto
            // Renew as Disabled. Purchased adds neither row.
            if (purchasedFeatures.FullVersion == IAPPurchaseState.Deferred)
            {
                helpSection.Add(new StyledStringElement("Merchant Status", "deferred", CommonUIColors.DefaultTextColor));
            }
            else if (purchasedFeatures.FullVersion != IAPPurchaseState.Purchased)
            {
                helpSection.Add(new StyledAppearanceElement(UITableViewCellStyle.Value1,
                        "Auto Renew Subscription",
                        "Disabled",
                        UITableViewCellAccessory.DisclosureIndicator,
                        CommonUIColors.DefaultTextColor)
                {
                });
            }

			helpSection.Add(new StyledAppearanceElement(UITableViewCellStyle.Value1,
				"Privacy",
				"Privacy Policy",
				UITableViewCellAccessory.DisclosureIndicator,
				CommonUIColors.DefaultTextColor)
			{
			});

			// The restore result comes back through the RestoreUserCancelled and RestoreFailed
			// handlers that are subscribed in ViewWillAppear.
			helpSection.Add(new UIButtonBackgroundColorStringElement("Restore Purchases", () => appIAP.RestorePreviousPurchases(), CommonUIColors.DefaultTextColor, true, true));
            helpSection.Add(new UIButtonBackgroundColorStringElement("Submit Feedback", () => App.SendSupportRequest(), CommonUIColors.DefaultTextColor, true, true));
            menu.Add(helpSection);

            // The store's categories, each opening its products as the root of their own navigation, where a
            // product's detail is pushed.
            var categories = new Section(CatalogResources.GetCatalogCategoryViewTitle());
            // A null category list is treated as empty, which leaves the section without rows.
            foreach (var category in appIAP.AvailableProductCategories ?? new System.Collections.Generic.List<InAppProductCategory>())
                categories.Add(new StyledStringElement(category.Identifiers.Name, () => PresentViewController(new UINavigationController(new IAPTableView(new InAppProductCategoryViewModel(category))), true, null)));
            menu.Add(categories);

            // The whole menu, subscription section included, is nested one level down under a root
            // with the same title.
            var root = new RootElement(title) { menu };
            Root = root;
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            NavigationController.SetNavigationBarHidden(false, false);
            // These subscriptions pair with the removals in ViewWillDisappear. Without that
            // pairing, each reappearance would add another handler and one restore would raise
            // several alerts.
            appIAP.RestoreUserCancelled += HandleRestoreFinished;
            appIAP.RestoreFailed += HandleRestoreFinished;
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);
            DialogCommonUIElements.AnalyticsReportScreen(this);
        }

        public override void ViewWillDisappear(bool animated)
        {
            appIAP.RestoreUserCancelled -= HandleRestoreFinished;
            appIAP.RestoreFailed -= HandleRestoreFinished;
            base.ViewWillDisappear(animated);
        }

        /// <summary>
        /// A restore that finds no purchase ends as a cancel; either way the user is told, by the products' list
        /// where one is shown over this screen.
        /// </summary>
        void HandleRestoreFinished(object sender, InAppPurchaseErrorEventArgs e)
        {
            // The alert is shown here only when nothing is presented over this screen.
            if (NavigationController.PresentedViewController == null)
                ShowRestoreFinished(e);
        }

        internal static void ShowRestoreFinished(InAppPurchaseErrorEventArgs e)
        {
            // UserCancelled becomes a no-purchases message. For every other error type,
            // e.Error.Message is shown.
            var message = e.ErrorType == InAppPurchaseErrorType.UserCancelled ? "There were no purchases to restore." : e.Error.Message;
            new UIAlertView("Restore Purchases", message, null, "OK").Show();
        }

        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
        }

        #endregion

        #region Methods/methods

        #region Loading View methods

        void showLoadingView()
        {
        }


        void LoadingView_Dismissed(object sender, UIButtonEventArgs e)
        {
            dismissLoadingView();
        }

        void dismissLoadingView()
        {
            BTProgressHUD.Dismiss();
        }

        void HandleReceiptRequestFinished(object sender, EventArgs e)
        {
            dismissLoadingView();
        }

        /// <summary>
        /// Logged with the Access presentation option after the HUD is gone.
        /// </summary>
        void HandleReceiptRequestFailed(object sender, ReceiptRequestFailedEventArgs e)
        {
            dismissLoadingView();
            const string error = "Loading the In-App Purchases catalog failed";
            Logger.Log(error, e.Error, Logger.LogItemType.Error, Logger.AlertPresentationOption.Access); 
        }

        #endregion

        #region Query IAP Products methods

        /// <summary>
        /// Acts only when an exception came with the response and its result type is Error. It then
        /// logs and resets the root to an empty catalog. Any other response leaves the screen
        /// unchanged.
        /// </summary>
        void HandleQueryInventoryResponseReceived(object sender, InAppPurchaseQueryInventoryEventArgs e)
        {
            var queryInventoryException = e.QueryInventoryException;
            if ((queryInventoryException != null) && (queryInventoryException.InAppPurchaseResult.Response == InAppPurchaseProcessingResult.ResponseType.Error))
            {
                var error = NSBundle.MainBundle.LocalizedString("Error fetching IAP products", null);
                Logger.Log(error, queryInventoryException, Logger.LogItemType.Error, Logger.AlertPresentationOption.Access);
                Root = new RootElement(CatalogResources.GetCatalogCategoryViewTitle());
                return;
            }
        }

        void HandleQueryInventoryFailed(object sender, InAppPurchaseErrorEventArgs e)
        {
            var error = NSBundle.MainBundle.LocalizedString("Error fetching IAP products", null);
            Logger.Log(error, e.Error, Logger.LogItemType.Error, Logger.AlertPresentationOption.Access);
            Root = new RootElement(CatalogResources.GetCatalogCategoryViewTitle());
        }

        #endregion

        #region Table View methods

        /// <summary>
        /// Retry clears the screen to an empty catalog root under a continuous-progress HUD, then
        /// queries the store again for the Interfaces and Simulators products.
        /// </summary>
        void HandleRetryLoadingButtonClicked(object s, UIButtonEventArgs e)
        {
            dismissLoadingView();
            BigTed.BTProgressHUD.ShowContinuousProgress("Loading from the App Store...");
            Root = new RootElement(CatalogResources.GetCatalogCategoryViewTitle());
            appIAP.QueryInventoryAsync(new[] { IAPProductNames.Interfaces, IAPProductNames.Simulators, });
        }

        /// <summary>
        /// Alerts the user, then leaves for the home view controller.
        /// </summary>
        void showStoreErrorAndReturnHome()
        {
            ExceptionMessageBox.Show("Error Communicating with iTunes Store", "There was an error retrieving the list of In-App tems available from the iTunes Store.", null, UIAlertViewStyle.Default);

            PopToHomeViewController();
        }

        #endregion

        #endregion
    }
}
