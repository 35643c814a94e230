using Foundation;

namespace WelmeBex.Mobile.Applications.iOS.WatchKit
{
    /// <summary>
    /// A watch response carrying a boolean value.
    /// </summary>
    public class BoolWatchKitResponse : WatchKitResponse
    {
        private bool responseValue = false;
    }
}
