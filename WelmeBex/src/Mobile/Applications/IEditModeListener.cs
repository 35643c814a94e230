/*
 * Callback for objects that are told when edit mode turns on or off.
 */
namespace WelmeBex.Mobile.Applications
{
	public interface IEditModeListener
	{
		void EditModeChanged(bool isInEditMode);
	}
}
