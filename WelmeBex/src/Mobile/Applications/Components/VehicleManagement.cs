/*
 * Adds iOS presentation to VehicleManagementBase: a network indicator, alerts, toasts and a
 * progress HUD. ScanForSupportedEnhancedPids first checks that the interface is Ready and that OBD
 * access is free, then raises the scan event. The scan-required hook runs the PID processing on a
 * new background thread. From that thread, HUD updates and the final pop of the view controller
 * are queued through EnqueueOperation, and OBD access is set back to Available when the processing
 * ends.
 */
using System;
using System.Linq;

using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities;
using System.Threading;
using WelmeBex.OBD2;
using WelmeBex.Shared;
using BigTed;
using UIKit;

namespace WelmeBex.Mobile.Applications.Components
{
    internal class VehicleManagement : VehicleManagementBase
    {
        #region Methods

        /// <summary>
        /// Shows the network activity indicator for the length of the base class's deletion call.
        /// </summary>
        internal void DeleteVehicle(Vehicle vehicle)
        {
            StatusBar.ShowNetworkActivity();
            base.DeleteVehicle(vehicle);
            StatusBar.HideNetworkActivity();
        }

        /// <summary>
        /// Base-class failures are shown to the user as an alert that carries the exception message
        /// and the exception itself.
        /// </summary>
        protected override void HandleException(Exception ex)
        {
            ExceptionMessageBox.Show("Exception", ex.Message, ex, UIAlertViewStyle.Default);
        }

        /// <summary>
        /// Starts the scanning of the supported enhanced pids
        /// </summary>
        internal void ScanForSupportedEnhancedPids(Boolean rescan, Action completedCallback = null)
        {
            // Looked up before the checks because the busy test below needs its count of pending
            // immediate reads.
            var app = Application.Singleton.GetSingleton<OBD2VehicleApp>();

            // Scanning needs a Ready interface. In any other state the user gets the long message,
            // the interface is disconnected and vehicle management is brought up. The short
            // sentence is logged as user-generated, and no scan runs.
            if (InterfaceManager.InterfaceState != OBD2InterfaceState.Ready)
            {
                const string escapedMessage = "Your vehicle must be in ignition and the OBD interface must be Connected to automatically locate and select your car.";
                const string message = "The interface is not ready.\n\n" +
                    escapedMessage + "\n\n" +
                    "While waiting for your vehicle and communications interface to be connected, you may choose to manually select your vehicle by pressing the button that appears below.";

                RunOnUiThread(() =>
                    {
                        DisconnectInterfaceAndBringUpVehicleManagement(message);
                        AppLogger.Log(escapedMessage, "Discovering Enhanced PIDs Aborted By User", Logger.LogItemType.UserGenerated);
                    });

                return;
            }

            // Access that is not Available, or even one pending immediate read, counts as busy.
            // The user gets a toast, and the scan is not attempted.
            if (ObdCommunications.InterfaceStateAccess != AccessState.Available || app.ImmediateReadRequestCount > 0)
            {
                var toastDialog = new ToastDialog("OBD Interface Busy", "OBD still busy.  Please wait until OBD communications is available.");
                RunOnUiThread(() => toastDialog.Show());

                return;
            }

            ScanForSupportedEnhancedPidsCore(rescan, completedCallback);
        }

        /// <summary>
        /// Raises the scan event with new, empty args. The callback runs only if
        /// DescribeVehicleComplete is already true once the event returns; otherwise it is not
        /// called at all.
        /// </summary>
        void ScanForSupportedEnhancedPidsCore(Boolean rescan, Action completedCallback = null)
        {
            var e = new VehicleManagementEventArgs();

            OnVehicleMgtScanForSupportedEndanced(e);

            if (DescribeVehicleComplete)
            {
                if (completedCallback != null)
                {
                    completedCallback();
                }
            }
        }

        protected override void OnIsLoadingVehicleDataChanged(EventArgs e)
        {
            base.OnIsLoadingVehicleDataChanged(e);

            // The HUD follows the loading flag: it is shown while loading is true and dismissed
            // when it turns false. Any exception from Dismiss is swallowed, so a dismiss with no
            // HUD showing does not reach the caller.
            if (IsLoadingVehicleData)
            {
                    BTProgressHUD.Show("Communicating with vehicle...", -1, ProgressHUD.MaskType.Gradient);
            } 
            else 
            {
                try
                {
                    BTProgressHUD.Dismiss();
                }
                catch {}
            }
        }

        protected override void OnEnhancedDiagnosticSupportedPidScanRequired(EventArgs e)
        {
            base.OnEnhancedDiagnosticSupportedPidScanRequired(e);

            // The HUD is queued before the worker thread starts, so it is requested ahead of the
            // later SetStatus and Dismiss operations, which are also queued.
            EnqueueOperation(() => BTProgressHUD.Show("Scanning for PIDs supported by the vehicle...", -1, ProgressHUD.MaskType.Gradient));

            // The PID processing blocks, so it runs on a dedicated thread. This thread touches UI
            // only through EnqueueOperation.
            new Thread(() =>  
                {
                    var progressCompleted = new SupportedPidsProgress(1, 1000);
                    OBD2VehicleApp.Singleton.ProcessSupportedEnhancedDiagnosticPids(progressCompleted);

                    EnqueueOperation(() => BTProgressHUD.SetStatus("Finished Scanning"));

                    EnqueueOperation(() => BTProgressHUD.Dismiss());
                    
                    // OBD access is released whether or not processing finished cleanly. One retry
                    // follows a failed assignment, and a second failure is ignored, so the thread
                    // still goes on to queue the pop.
                    try
                    {
                        ObdCommunications.InterfaceStateAccess = AccessState.Available;
                    }
                    catch 
                    {
                        try
                        {
                            ObdCommunications.InterfaceStateAccess = AccessState.Available;
                        }
                        catch 
                        {
                        }
                    }

                    EnqueueOperation(() =>
                    {
                        OBD2VehicleApp.Singleton.PopViewController(true);
                    });
                 }).Start();
        }

        /// <summary>
        /// Runs the base handler first, then takes two UI paths. The diagnostic version dialog is
        /// shown through RunOnUiThread, and an alert is built on the main thread whose Configure
        /// button pushes another instance of that dialog.
        /// </summary>
        protected override void OnIncompatibleDiagnosticDatabaseVersionDetected(IncompatibleDiagnosticDatabaseVersionEventArgs e)
        {
            base.OnIncompatibleDiagnosticDatabaseVersionDetected(e);

            const string message = "The Diagnostic Management database on the device is not compatible with the version required, this condition can manifest itself by early application termination, unexplained obd errors or unexpected app termination. Please select a vehicle to automatically extract new management tables.";

            RunOnUiThread(() => 
                {
                    var dialog = new WelmeBex.Mobile.Applications.Settings.ManualDiagnosticVersionDialog();
                    dialog.ShowCurrentDialogView();
                });

            InvokeOnMainThread(() =>
            {
                var promptTitle = "Update Diagnostic Database";

                var alert = new CRAlertView(promptTitle, message, new string[] { "Configure", "Okay" }, UIAlertViewStyle.Default);
                    alert.DismissWithClickedButtonIndex(1, true);
                alert.AddButton("Okay", (buttonIndex) => {});
                alert.AddButton("Configure", (buttonIndex) => { NavigationHelper.ShowViewController(new WelmeBex.Mobile.Applications.Settings.ManualDiagnosticVersionDialog()); 
                });
				alert.DestructiveButtonIndex = 0;
                alert.Show();
			});
        }

        /// <summary>
        /// The user sees only a short title and message. The long explanation goes to the
        /// application logger as an error entry.
        /// </summary>
        protected override void OnUnableToReadAndDetermineVinDueToUnsafeConditions(EventArgs e)
        {
            var application = VehicleApp.GetSingleton<OBD2VehicleApp>();

            const string errorMessage = "I see activity on the vehicle's OBD Data Bus, but are unable to communicate with your vehicle at this time.  This can be caused by bad power to the vehicle when the vehicle is not running and also can occur when the ignition key is turned off but has not removed the Accessory electronics from the Data Bus.  It's likely the OBD Connector used to attach your cellphone/tablet to the vehicle didn't get plugged in properly. Most connectors have their pin for the Accessory electronics turned off when the vehicle is not running completely; the challenge is to determine which pin is live at any time.  It is recommended to not plug or unplug the OBD connector for the cellphone/tablet to the vehicle at any time, always set the ignition key to run.";

            RunOnUiThread(() =>
                {
                ExceptionMessageBox.Show("Vehicle Communication Error", "Unable to Communicate with Vehicle", null, UIAlertViewStyle.Default);
                application.Logger.Log(errorMessage, "OnUnableToReadAndDetermineVinDueToUnsafeConditions", Logger.LogItemType.Error);
            });
        }

        #endregion
    }
}
