/*
 * Lists dialog identifiers and declares a display that shows a dialog with text or an exception,
 * changes its message, and dismisses it.
 */
namespace WelmeBex.Mobile.Applications.Components
{
    enum DialogId
    {
        ConnectionProgress,
        CommunicationError,
        ConnectionFailure,
        Error,
        DemoModeConnected
    }

    interface IDialogDisplay
    {
        void Show(DialogId dialogId, string message);
        void Show(DialogId dialogId, System.Exception ex);
        void SetMessage(DialogId dialogId, string message);
        void Dismiss(DialogId dialogId);
    }
}
