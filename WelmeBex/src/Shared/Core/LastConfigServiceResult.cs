namespace WelmeBex.Shared.Core
{
	/// <summary>
	/// How the last download of the vehicle configuration went; None while none was tried.
	/// </summary>
	public enum LastConfigServiceResult { None, Failed, NotAttempSinceDuplicateCall, Success }
}
