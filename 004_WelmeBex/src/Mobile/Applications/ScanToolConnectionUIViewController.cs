namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A screen that reads from the vehicle through the scan tool connection.
	/// </summary>
	public class ScanToolConnectionUIViewController : BaseDialogViewController
	{
	}
}
