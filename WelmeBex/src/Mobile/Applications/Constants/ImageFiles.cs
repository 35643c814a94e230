/*
 * Names each picture in the bundle by its path under the Images folder, so that screens refer to
 * these constants rather than repeating the paths.
 */
namespace WelmeBex.Mobile.Applications.Constants
{
	/// <summary>
	/// The bundle's picture files.
	/// </summary>
	public static class ImageFiles
	{
		/// <summary>
		/// Each value must match the bundled file's folder, name and extension exactly. A mismatch
		/// still compiles and leaves the picture unfound at run time.
		/// </summary>
		public const string AllVehicles = "Images/AllVehicles.png";
		public const string BackImage = "Images/Back.png";
		public const string CSVFile = "Images/CSVFile.png";
		public const string Configuration = "Images/Configuration.png";
		public const string Connect = "Images/Connect.png";
		public const string Dashboard = "Images/Dashboard.png";
		public const string Help = "Images/Help.png";
		public const string Logs = "Images/Logs.png";
		public const string Map = "Images/Map.png";
		public const string Monitor = "Images/Monitor.png";
		public const string OpenCsv = "Images/OpenCsv.png";
		public const string Overlay = "Images/Overlay.png";
		public const string OverlayMap = "Images/OverlayMap.png";
		public const string QuikLog = "Images/QuickLog.png";
		public const string TroubleCodes = "Images/TroubleCodes.png";
		public const string WhitePaper = "Images/WhitePaper.png";
	}
}
