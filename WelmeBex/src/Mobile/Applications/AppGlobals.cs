/*
 * Gives the app's name, which AppResources.ApplicationName returns too.
 */
using Foundation;

namespace WelmeBex.Mobile.Applications
{
	public static class AppGlobals
	{
		public static string AppName => "WelmeBex";
	}
}
