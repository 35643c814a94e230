using WelmeBex.iOS.Debug;

namespace WelmeBex.Mobile.Applications.Shared
{
	/// <summary>
	/// The application's properties that debug output lists.
	/// </summary>
	public static class OBD2ApplicationProperties
	{
		/// <summary>
		/// The logger that lists the properties in the debug log.
		/// </summary>
		public static DebugLogger DebugPropertyLister { get; set; }
	}
}
