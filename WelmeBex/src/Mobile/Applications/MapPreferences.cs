/*
 * Writes preferences to the standard user defaults. MapPreferences stores the map display mode as
 * its integer enum value under "MapDisplayMode" through a write-only property.
 */
using Foundation;
using MapKit;

namespace WelmeBex.Mobile.Applications
{
	abstract class PreferencesBase
	{
		public PreferencesBase ()
		{
		}

		protected void SetString(string key, string value)
		{
			NSUserDefaults.StandardUserDefaults.SetString (value: value, defaultName: key);
		}

		protected void SetInt(string key, int value)
		{
			NSUserDefaults.StandardUserDefaults.SetInt (value: value, defaultName: key);
		}

		protected void SetBool(string key, bool value)
		{
			NSUserDefaults.StandardUserDefaults.SetBool (value: value, defaultName: key);
		}
	}

	class MapPreferences : PreferencesBase
	{
		public static readonly string DisplayModeKey = "MapDisplayMode";

		internal MapPreferences()
		{
		}

		public MKMapType DisplayMode
		{
		    set 
			{
				// Stored as the enum's integer, for example 0 for MKMapType.Standard, so a reader
				// must cast it back.
				SetInt (DisplayModeKey, (int)value);
			} 
		}
	}
}
