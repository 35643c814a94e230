namespace WelmeBex.Mobile.Applications.Constants
{
	public static class ApplicationConstants
	{
		/// <summary>
		/// The user's guide that the Help screen opens.
		/// </summary>
		public const string UsersGuide = "https://partner.example/users-guide/";

		/// <summary>
		/// The folder of the dashboard pages' files, under the app's data folder.
		/// </summary>
		public const string DashboardDirectory = "Dashboards";
	}
}
