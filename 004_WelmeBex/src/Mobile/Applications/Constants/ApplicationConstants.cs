namespace WelmeBex.Mobile.Applications.Constants
{
	public static class ApplicationConstants
	{
		/// <summary>
		/// The user's guide that the Help screen opens.
		/// </summary>
		public const string UsersGuide = "https://partner.example/users-guide/";
	}
}
