namespace WelmeBex.iOS.Debug
{
	/// <summary>
	/// The logger the OBD components write their debug output to.
	/// </summary>
	public static class DebugHelper
	{
		public static DebugLogger StaticLogger { get; set; }
	}
}
