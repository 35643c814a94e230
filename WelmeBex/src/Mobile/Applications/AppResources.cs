/*
 * Exposes the application name to resources, taken from AppGlobals.AppName.
 */
namespace WelmeBex.Mobile.Applications
{
	public static class AppResources
	{
		public static string ApplicationName => AppGlobals.AppName;
	}
}
