namespace WelmeBex.Mobile.Applications.Internal
{
	/// <summary>
	/// The pictures of the bundle the pages name by id; each id's text is its name.
	/// </summary>
	internal static class Resource
	{
		public const string CommPref_menu__10287_png = "CommPref_menu__10287_png";
		public const string UnitsPref_menu__10287_png = "UnitsPref_menu__10287_png";
	}
}
