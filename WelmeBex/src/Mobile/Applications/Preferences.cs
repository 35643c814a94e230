using System;
using Foundation;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The app's preference store: text values by key, kept in the user defaults.
	/// </summary>
	public class Preferences
	{
		public static void SetPreference(string key, string value)
		{
			NSUserDefaults.StandardUserDefaults.SetString(value, key);
		}

		public static string GetPreference(string key, string defaultValue)
		{
			return NSUserDefaults.StandardUserDefaults.StringForKey(key) ?? defaultValue;
		}

		public static T GetEnumPreference<T>(string key, T defaultValue) where T : struct
		{
			T value;
			return Enum.TryParse(GetPreference(key, null), out value) ? value : defaultValue;
		}

		public static void SetEnumPreference<T>(string key, T value) where T : struct
		{
			SetPreference(key, value.ToString());
		}
	}
}
