/*
 * Cloud sync settings screen whose root is rebuilt each time it appears. A linked Dropbox session
 * shows the paired user id, the unsynced change count and an Unlink row. A session with both app
 * key and secret set shows a Link button. Otherwise it shows a Sync or Don't Sync choice for CSV
 * logs. Unlinking removes the tappable rows from the current root, and the screen is rebuilt in
 * its new state only on its next appearance. Logger changes are saved when the view disappears.
 */
using System;
using System.Linq;

using Foundation;
using UIKit;
using MonoTouch.Dialog;

using WelmeBex.Utilities;

namespace WelmeBex.Mobile.Applications.Settings
{
    public class DropboxSettingsView : BaseDialogViewController
    {
        #region Methods

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            NavigationItem.Title = NSBundle.MainBundle.LocalizedString("Cloud Sync Settings", null);
        }

        public override void ViewDidAppear(Boolean animated)
        {
            base.ViewDidAppear(animated);

            DialogCommonUIElements.AnalyticsReportScreen(this);

            // Strips buttons from the previous root before a new root replaces it.
            cleanupButtons();

            if (App.DropboxSession.IsLinked)
            {
                // Counted once per appearance. Zero shows "Nothing to sync"; for example, 3 shows
                // "3".
                var unsynchedFileCount = new DropboxDataSync().UnsynchedChangesCount;

                var section = new Section("Cloud Sync Settings");

                var pairedElement = new StyledAppearanceElement(UITableViewCellStyle.Value1,  "DropBox Paired to", App.DropboxSession.UserId, UITableViewCellAccessory.None);
                section.Add(pairedElement);

                var syncedElement = new StyledAppearanceElement(UITableViewCellStyle.Value1, "Dropbox Sync", unsynchedFileCount > 0 ? unsynchedFileCount.ToString() : "Nothing to sync", UITableViewCellAccessory.None);
                section.Add(syncedElement);

				var unlinkDropboxElement = new StyledAppearanceElement(UITableViewCellStyle.Default, "Unlink Dropbox Account", attributes: new StyledAppearanceTextAttributes(CommonUIColors.DefaultTextColor, null, UITextAlignment.Center))
                {
                    Tapped = HandleUnlinkButtonClicked
                };
                section.Add(unlinkDropboxElement);


                var root = new RootElement(NSBundle.MainBundle.LocalizedString("DropBox Sync", null));
                root.Add(section);

                Root = root;
            }
            else if (App.DropboxSession.AppKey != null
                && App.DropboxSession.AppSecret != null)
            {
                var rootLinkToDropboxAccount = new RootElement(NSBundle.MainBundle.LocalizedString("Link To Dropbox", null))
                {
                    new Section("Cloud Account Linking")
                        {
                            new UIButtonBackgroundColorStringElement("Link to DropBox Account", HandleLinkButtonClicked) { 
                                LabelTextColor = UIColor.Black}
	                        }
                };

                Root = rootLinkToDropboxAccount;
            }
            else
            {
                var syncSection = new Section("Cloud Sync Settings");

                var syncElement = new RadioElement("Sync CSV Logs");
                // Both radios share one handler, which reads the group's selected index instead of
                // using the sender.
                syncElement.OnSelected += HandleSyncCsvLogsValueChanged;
                syncSection.Add(syncElement);

                var noSyncElement = new RadioElement("Don't Sync CSV Logs");
                noSyncElement.OnSelected += HandleSyncCsvLogsValueChanged;
                syncSection.Add(noSyncElement);

                // RadioGroup(0) preselects Sync CSV Logs on every appearance.
                var root = new RootElement("Cloud Sync Settings", new RadioGroup(0)) { syncSection };
                Root = root;
            }
        }

        public override void ViewWillDisappear(Boolean animated)
        {
            // Saved before the base call, on each disappearance.
            Logger.SaveChanges();
            base.ViewWillDisappear(animated);
        }

        public override void ViewDidDisappear(Boolean animated)
        {
            base.ViewDidDisappear(animated);
        }

        #endregion

        #region Event handlers

        void HandleAccountLinkStatusChanged(Object sender, EventArgs e)
        {
            // Marshalled to the main thread because link status changes may arrive from elsewhere.
            this.InvokeOnMainThread(cleanupButtons);
        }

        /// <summary>
        /// The link and unlink buttons go, so a stale one cannot be tapped.
        /// </summary>
        void cleanupButtons()
        {
            // A null root leaves nothing to remove. ToList takes a copy of the matches, so
            // removing them does not change the sequence being iterated. The matches are
            // UIButtonBackgroundColorStringElement rows and StyledAppearanceElement rows that have
            // a Tapped handler.
            if (Root != null)
                foreach (var section in Root.Sections)
                    foreach (var button in section.Elements.Where(e => e is UIButtonBackgroundColorStringElement || (e as StyledAppearanceElement)?.Tapped != null).ToList())
                        section.Remove(button);
        }

        void HandleSyncCsvLogsValueChanged(Object sender, EventArgs e)
        {
            // Index 0 (Sync) runs a synchronization immediately on the calling thread and logs any
            // exception message. Any other index, or a missing group, only logs that sync was
            // turned off.
            var group = Root.Group as RadioGroup;

            if (group != null && group.Selected == 0) 
            {
                Console.WriteLine("Checking sync...");
                try 
                {
                    new DropboxDataSync().RunSynchronization();
                    Logger.Log("Sync is checked\n", Logger.LogItemType.Debug);
                } 
                catch (Exception ex) 
                {
                    Logger.Log(ex.Message, Logger.LogItemType.Error);
                }

            } 
            else 
            {
                Console.WriteLine("Turning off sync...");
                Logger.Log("Sync is unchecked\n", Logger.LogItemType.Debug);
            }
        }

        void HandleUnlinkButtonClicked(Object sender, EventArgs e)
        {
            // Unlinks, then removes the Unlink row. The paired user id and sync count stay on
            // screen until the view appears again.
            App.DropboxSession.Unlink();
            HandleAccountLinkStatusChanged(this, EventArgs.Empty);
        }

        void HandleLinkButtonClicked(Object sender, EventArgs e)
        {
            AppLogger.Log(String.Concat("Authenticate to Dropbox"), "Dropbox sync", Logger.LogItemType.UserGenerated, false);
            // Linking is started from this controller. String.Concat with a single argument
            // returns that string.
            App.DropboxSession.LinkFromController(this);
        }

        #endregion
    }
}
