using WelmeBex.Mobile.Applications;

namespace WelmeBex.Shared.Application
{
	public static class ApplicationStatusHelper
	{
		/// <summary>
		/// The name the device shows for the app.
		/// </summary>
		public static string BundleDisplayName => AppGlobals.AppName;
	}
}
