namespace WelmeBex.Mobile.Applications.iOS.WatchKit
{
	/// <summary>
	/// A response to a watch request.
	/// </summary>
	public class WatchKitResponse
	{
	}
}
