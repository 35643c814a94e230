/*
 * Sends the app's status messages, errors and debug output to a DebugLogger writing under
 * "debug-info" in the given directory, and shows errors to the user as alerts. The constructor
 * makes the instance Current. It also hooks the app's NewStatusMessage event and debug-mode
 * changes, and installs the logger for other components. DisplayError logs synchronously, then
 * formats and shows the dialog from a background task. A dialog display for communication errors
 * can be registered and read back through DialogDisplay.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Foundation;
using UIKit;

using WelmeBex.Mobile.Applications.Shared;
using WelmeBex.iOS.Debug;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Mobile.Applications.Components;

namespace WelmeBex.Mobile.Applications
{
    internal class StatusDisplay : IStatusLog
    {
        IDialogDisplay communicationErrorViewer;
        DebugLogger debugLogger;

        /// <summary>
        /// The status display the app delegate created, which the app reports its status and errors to.
        /// </summary>
        internal static StatusDisplay Current { get; private set; }

        internal StatusDisplay(string externalFilesDirectory)
        {
            // Assigned first, so the most recently constructed instance becomes Current.
            Current = this;
            var logDirectory = Path.Combine (externalFilesDirectory, "debug-info");

            debugLogger = new DebugLogger (context: NSBundle.MainBundle.BundleIdentifier, debugDirectory: logDirectory);

            OBD2ApplicationProperties.DebugPropertyLister = debugLogger;

            // Messages raised by the app and those passed to AddMessage both end in
            // WriteStatusMessage.
            OBD2ApplicationBase.Instance.NewStatusMessage += addStatusMesssage;
            DebugHelper.StaticLogger = debugLogger; // OBD library component logging

            debugLogger.WriteApplicationStart();

            // Good time to broadcast our preferences to the debug component. This will also be done as part of setting the 
            // debug directory, above.
            debugLogger.WriteDebugInfo();

            // Later debug-mode toggles redirect or restore console logging through
            // HandleDebugEnabledChanged.
            PerformSelectorTransmissionPair.DebugModeUpdated += HandleDebugEnabledChanged;
        }

        internal string DebugDirectory { get => debugLogger.DebugDirectory; }

        internal DebugLogger DebugLogger { get => debugLogger; }

        internal IDialogDisplay DialogDisplay { get => communicationErrorViewer; }

        internal void ClearLogs() { debugLogger.ClearLogs (); }

        internal void Shutdown()
        {
            debugLogger.WriteApplicationStop ();
        }

        public void AddMessage(string message)
        {
            StatusMessage statusMessage = new StatusMessage (message);
            addStatusMesssage (statusMessage);
        }

        private void addStatusMesssage(StatusMessage message)
        {
            debugLogger.WriteStatusMessage(message);
        }

        /// <summary>
        /// Has the (object, Exception) shape of an event handler so it can be subscribed directly;
        /// the sender is ignored.
        /// </summary>
        internal void DisplayError(object nothing, Exception ex)
        {
            DisplayError (ex);
        }

        /// <summary>
        /// The error is written to the log before the dialog task starts, so it is recorded even if
        /// showing the dialog fails.
        /// </summary>
        internal void DisplayError(Exception ex)
        {
            // First, log the error.
            debugLogger.LogError (ex);

            // Then display it
            Task.Run (() => DisplayErrorDialog (ex));
        }

        internal void DisplayErrorDialog(Exception ex)
        {
            string message = String.Empty;

            // A second logger with no debug directory, used only to format the exception into the
            // stream.
            var logger = new DebugLogger (NSBundle.MainBundle.BundleIdentifier);

            using (var stream = new MemoryStream())
            {
                logger.WriteException(ex, stream);
                // ToArray copies the whole stream regardless of its position, so no rewind is
                // needed.
                byte[] buffer = stream.ToArray();
                // The bytes are decoded as UTF-8, as the logger writes them.
                message = Encoding.UTF8.GetString(buffer);
            }

            // Tells the user the full details are in the error log.
            message += " - Error info stored in error log";

            // Runs on a background task, so the alert is marshalled to the main thread before it
            // is shown.
            UIApplication.SharedApplication.InvokeOnMainThread (() => AlertHelper.ShowSimpleAlert (message, "OK"));
        }

        public void LogError (Exception ex)
        {
            debugLogger.LogError (ex);
        }

        internal void AddDebugMessage(string message)
        {
            debugLogger.WriteDebugMessage(message);
        }

        internal void RegisterCommunicationErrorViewer(IDialogDisplay dialogDisplay)
        {
            communicationErrorViewer = dialogDisplay;
        }

        /// <summary>
        /// Clears the viewer regardless of which display is passed.
        /// </summary>
        internal void UnregisterCommunicationErrorViewer(IDialogDisplay dialogDisplay)
        {
            communicationErrorViewer = null;
        }

        void HandleDebugEnabledChanged(object sender, BoolChangedEventArgs e)
        {
            if (e.NewValue == true)
            {
                debugLogger.RedirectConsoleLogging ();
            }
            else
            {
                debugLogger.RestoreConsoleLogging ();
            }

            // Notifies settings listeners after the console logging mode has been switched.
            OBD2ApplicationBase.Instance.DispatchSettingsChanged ();
        }
    }
}
