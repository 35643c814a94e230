using WelmeBex.Resources.General;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Enumeration of languages for use with the language preference.
	/// </summary>
	enum Language
	{
		/// <summary>
		/// Automatic is 0, so an unset int preference resolves to it.
		/// </summary>
		[GeneralResourcefulDescription(StringsKeys.SA_ID_240_Automatic)]
		Automatic = 0,
		
		English = 1
	}
}
