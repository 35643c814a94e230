/*
 * Shows the trip meters of the most recent displayable vehicle and keeps them live while the
 * screen is visible. On appearing it builds the root, asks the current OBD2 device for the PIDs
 * the trip meters need, and subscribes to completed PID frames. On disappearing it unsubscribes
 * and releases those PIDs. Each completed frame goes into the vehicle's trip meter store, every
 * trip meter row then fetches its value again, and the table reloads. Static helpers confirm a
 * reset with an alert before running the caller's reset and refresh actions.
 */
using System;
using System.Linq;

using Foundation;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;
using WelmeBex.Utilities;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Mobile.Applications.Components;
using UIKit;

namespace WelmeBex.Mobile.Applications.Logs
{
    public class TripMeterView : BaseDialogViewController
    {
        #region Methods

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            NavigationItem.Title = "Trip Meters";            
        }

        public override void ViewDidAppear(Boolean animated)
        {
            base.ViewDidAppear(animated);

            DialogCommonUIElements.AnalyticsReportScreen(this);

            refreshRoot();

            // refreshTripMeters only calls refreshRoot, so the root is built a second time through
            // the main-thread dispatch.
            this.InvokeOnMainThread(refreshTripMeters);

            // The PIDs are registered with this controller as owner, which is what
            // ReleasePIDs(this) undoes on disappearing.
            OBD2Device.Current.RequirePIDs(this, TripMeters.RequiredPIDs);
            OBD2Device.Current.PIDFrameCompleted += HandlePIDFrameCompleted;
        }

        public override void ViewWillDisappear(Boolean animated)
        {
            base.ViewWillDisappear(animated);
            // This mirrors the subscription made in ViewDidAppear, so each appearance adds one
            // handler and each disappearance removes it.
            OBD2Device.Current.PIDFrameCompleted -= HandlePIDFrameCompleted;
            OBD2Device.Current.ReleasePIDs(this);
        }

        void refreshRoot()
        {
            // Nothing is shown until a displayable vehicle exists, as in MessageLogView.
            if (MostRecentDisplayableVehicle == null) return;
            var trips = MostRecentDisplayableVehicle.GetDataStore().TripMeters;
            Root = trips.CreateDialogElement(NSBundle.MainBundle.LocalizedString("Vehicle Trip Meters", null), NSBundle.MainBundle.LocalizedString("", null));
        }

        public void SetRoot(Vehicle vehicle)
        {
            // This uses the given vehicle and a fixed caption; the next appearance's refreshRoot
            // replaces this root with the most recent displayable vehicle's meters.
            var root = vehicle.GetDataStore().TripMeters.CreateDialogElement("Vehicle Trip Meter");
            Root = root;
        }

        void refreshTripMeters()
        {
            refreshRoot();
        }

        internal static void ResetTripMeter(Action resetMeter, Action refreshTripMeter)
        {
            var promptTitle = NSBundle.MainBundle.LocalizedString("Trip Meter Reset", null);

            // The reset is offered either way; without WiFi the prompt warns that meter data may
            // be lost.
            if (!App.Singleton.IsWifiAvailable)
            {
                var promptMessage = NSBundle.MainBundle.LocalizedString("The current trip meter will reset, however, data for the meter may be lost because no WiFi is connected. \n\n"+
                    "Reset the current trip meter anyway?", null);

                ResetMeter(resetMeter, refreshTripMeter, promptTitle, promptMessage);
            }
            else
            {
                var promptMessage = NSBundle.MainBundle.LocalizedString("Reset the current trip meter?", null);

                ResetMeter(resetMeter, refreshTripMeter, promptTitle, promptMessage);
            }
        }

        internal static void ResetMeter(Action resetMeter, Action refreshTripMeter, String promptTitle, String promptMessage)
        {
            var alert = new UIAlertView(promptTitle, promptMessage, null, "No", "Yes");

            alert.Clicked += (sender, e) =>
            {
                // Index 1 is "Yes" because "No" is the cancel button at index 0; reset runs before
                // the refresh.
                if (e.ButtonIndex == 1)
                {
                    resetMeter();

                    refreshTripMeter();
                }
            };

            alert.Show();
        }

        void HandlePidItemCompleted(PIDDataItem[] items)
        {
            // Frames that arrive before a vehicle or a root exists are dropped and never reach the
            // trip meter store.
            if (MostRecentDisplayableVehicle == null || Root == null) return;
            MostRecentDisplayableVehicle.GetDataStore().TripMeters.HandlePidItemCompleted(items);
            // Only rows derived from TripMeterStringElementBase are refreshed; the reset row and
            // any other elements stay as they are.
            foreach (var element in Root.SelectMany(s => s.Elements).OfType<TripMeterStringElementBase>()) element.Refresh();
        }

        void HandlePIDFrameCompleted(Object sender, PIDFrameCompletedEventArgs e)
        {
            HandlePidItemCompleted(e.PIDDataItems);
            // The data is processed on the calling thread; only the table reload is sent to the
            // main thread.
            InvokeOnMainThread(() => TableView.ReloadData());
        }

        #endregion

        #region Embedded Types

        /// <summary>
        /// Base for trip meter rows whose value a subclass loads in FetchValue; Refresh is the
        /// public entry point that HandlePidItemCompleted calls after each frame.
        /// </summary>
        internal abstract class TripMeterStringElementBase : StyledAppearanceStringElement
        {
            protected TripMeterStringElementBase(string caption) : base(caption)
            {
            }

            protected abstract void FetchValue();

            #region Methods

            public void Refresh()
            {
                FetchValue();
            }

            #endregion
        }		

        internal class TripMeterResetStringElement : StyledAppearanceStringElement
        {
            /// <summary>
            /// Tapping the row only opens the confirmation through ResetTripMeter; the meter is
            /// reset just when Yes is chosen. This row is not a TripMeterStringElementBase, so
            /// frame updates never refresh it.
            /// </summary>
            public TripMeterResetStringElement(Action resetMeter, Action refreshTripMeter)
                : base(NSBundle.MainBundle.LocalizedString("Reset Trip Meter", null), () => ResetTripMeter(resetMeter, refreshTripMeter))
            {
            }
        }

        #endregion
    }
}
