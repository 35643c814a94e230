using Foundation;
using MapKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Writes go to the standard NSUserDefaults.
	/// </summary>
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

	/// <summary>
	/// The display mode is stored as the integer value of the MKMapType enum under
	/// "MapDisplayMode".
	/// </summary>
	class MapPreferences : PreferencesBase
	{
		public static readonly string DisplayModeKey = "MapDisplayMode";

		internal MapPreferences()
		{
		}

		/// <summary>
		/// The map type the map is shown with; Standard until one is chosen.
		/// </summary>
		public MKMapType DisplayMode
		{
			get { return (MKMapType)(long)NSUserDefaults.StandardUserDefaults.IntForKey(DisplayModeKey); }
		    set 
			{
				SetInt (DisplayModeKey, (int)value);
			} 
		}
	}
}
