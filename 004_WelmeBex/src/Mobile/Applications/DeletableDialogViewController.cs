namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A dialog whose rows can be deleted when they are IDeletable.
	/// </summary>
	public class DeletableDialogViewController : BaseDialogViewController
	{
	}
}
