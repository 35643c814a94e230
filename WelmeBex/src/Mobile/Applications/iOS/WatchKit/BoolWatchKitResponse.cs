/*
 * Wraps one boolean as a watch reply by adding it to the base reply dictionary under the Value
 * key.
 */
using Foundation;

namespace WelmeBex.Mobile.Applications.iOS.WatchKit
{
    /// <summary>
    /// A watch response carrying a boolean value.
    /// </summary>
    public class BoolWatchKitResponse : WatchKitResponse
    {
        private bool responseValue = false;

        public BoolWatchKitResponse(bool value)
        {
            responseValue = value;
        }

        public override NSMutableDictionary ToDictionary()
        {
            var reply = base.ToDictionary();
            // The value is sent as the text "true" or "false", not as a number, so the reader has
            // to compare strings.
            reply.Add(new NSString("Value"), new NSString(responseValue ? "true" : "false"));
            return reply;
        }
    }
}
