using System.IO;
using Foundation;

namespace WelmeBex.Utilities.FileManagement
{
	/// <summary>
	/// The app's folders: Documents (the user's files) and Library (the app's own).
	/// </summary>
	public static class AppDirectories
	{
		public static string Documents => Folder(NSSearchPathDirectory.DocumentDirectory);

		public static string Library => Folder(NSSearchPathDirectory.LibraryDirectory);

		private static string Folder(NSSearchPathDirectory directory)
		{
			var path = NSFileManager.DefaultManager.GetUrls(directory, NSSearchPathDomain.User)[0].Path;
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
