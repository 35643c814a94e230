using UIKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Anyone can implement this to show a contents toolbar button.
	/// </summary>
	public interface IShowContentsButton
	{
		/// <summary>
		/// The button is given by the caller; RemoveContentsButton takes it away again.
		/// </summary>
		void AddContentsButton(UIBarButtonItem button);
		void RemoveContentsButton();
	}
}
