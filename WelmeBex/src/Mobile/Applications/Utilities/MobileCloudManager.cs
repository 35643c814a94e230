using System;
using System.IO;
using System.Linq;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Utilities.FileManagement;

namespace WelmeBex.Mobile.Applications.Utilities
{
	/// <summary>
	/// The app's files in the cloud (Dropbox): folders, a file chooser, downloads and uploads.
	/// </summary>
	internal class MobileCloudManager
	{
		public const string AppFolder = "/OBDTool";

		public bool IsAuthorized => App.DropboxSession.IsLinked;

		/// <summary>
		/// The app's folder exists in a linked Dropbox.
		/// </summary>
		public void OneTimeSetup()
		{
			if (IsAuthorized) CreateFolder(AppFolder);
		}

		public void CreateFolder(string folder) => App.DropboxSession.CreateFolder(folder);

		/// <summary>
		/// The Dropbox paths of the folder's files with one of the extensions (separated by spaces);
		/// none when Dropbox is not linked.
		/// </summary>
		public string[] GetFiles(string folder, string extensions)
		{
			return !IsAuthorized ? new string[0] : App.DropboxSession.ListFolder(folder).Select(f => f.Item1)
				.Where(f => extensions.Split(' ').Contains(Path.GetExtension(f))).ToArray();
		}

		/// <summary>
		/// A screen listing the folder's files: a tap gives the chosen path, Cancel gives nothing.
		/// </summary>
		public UIViewController CreateCloudFileChooser(string folder, string extension, Action<string> chosen, Action<object> cancelled)
		{
			UINavigationController chooser = null;
			var files = new Section(folder);
			foreach (var file in GetFiles(folder, extension))
				files.Add(new StringElement(Path.GetFileName(file), () => chooser.DismissViewController(true, () => chosen(file))));
			var dialog = new DialogViewController(new RootElement("Dropbox") { files });
			dialog.NavigationItem.LeftBarButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Cancel, (s, e) => chooser.DismissViewController(true, () => cancelled(null)));
			return chooser = new UINavigationController(dialog);
		}

		/// <summary>
		/// Downloads the file into the app's caches; the callback gets its local path, or null when
		/// the download failed, on the main thread.
		/// </summary>
		public void DownloadFile(DropboxPath path, Action<string> downloaded)
		{
			string localFile = Path.Combine(AppDirectories.Library, "Caches", "Dropbox", Path.GetFileName(path.Path));
			try { App.DropboxSession.Download(path.Path, localFile); }
			catch (Exception) { localFile = null; }
			ThreadHelper.AsyncExecute(() => downloaded(localFile));
		}

		public void UploadFile(string localFile, string folder)
		{
			App.DropboxSession.Upload(localFile, folder.TrimEnd('/') + "/" + Path.GetFileName(localFile));
		}
	}
}
