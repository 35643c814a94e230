namespace WelmeBex.Device
{
	/// <summary>
	/// The kinds of adapter that preferences are kept for.
	/// </summary>
	public static class CommDeviceParameters
	{
		public enum CommDeviceType
		{
			Emulator
		}
	}
}
