using System;
using UIKit;

namespace WelmeBex.Mobile.Applications.Utilities
{
	/// <summary>
	/// The app's files in the cloud (Dropbox): folders, a file chooser, downloads and uploads.
	/// </summary>
	internal class MobileCloudManager
	{
		public bool IsAuthorized
		{
			get { throw new NotImplementedException(); }
		}

		public void OneTimeSetup() { throw new NotImplementedException(); }

		public void CreateFolder(string folder) { throw new NotImplementedException(); }

		public UIViewController CreateCloudFileChooser(string folder, string extension, Action<string> chosen, Action<object> cancelled) { throw new NotImplementedException(); }

		public void DownloadFile(DropboxPath path, Action<string> downloaded) { throw new NotImplementedException(); }

		public void UploadFile(string localFile, string folder) { throw new NotImplementedException(); }
	}
}
