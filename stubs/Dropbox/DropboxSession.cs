// Stand-in for the Dropbox SDK's session: signs an account in from a screen and keeps each account's files in a local folder, $HOME/Dropbox/<account>.
using System;
using System.IO;
using System.Linq;
using Foundation;
using UIKit;

namespace Dropbox
{
	public class DropboxSession
	{
		readonly string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Dropbox");

		public DropboxSession(string appKey, string appSecret)
		{
			AppKey = appKey;
			AppSecret = appSecret;
		}

		public string AppKey { get; private set; }
		public string AppSecret { get; private set; }

		string AccountFile => Path.Combine(root, ".account");
		public bool IsLinked => File.Exists(AccountFile);
		public string UserId => IsLinked ? File.ReadAllText(AccountFile) : null;

		/// <summary>The sign-in page: the account the user types is linked when Allow is tapped.</summary>
		public void LinkFromController(UIViewController controller)
		{
			var page = UIAlertController.Create("Dropbox", "Sign in to let the app use your Dropbox", UIAlertControllerStyle.Alert);
			page.AddTextField(f => f.Placeholder = "Email");
			page.AddAction(UIAlertAction.Create("Cancel", UIAlertActionStyle.Cancel, null));
			page.AddAction(UIAlertAction.Create("Allow", UIAlertActionStyle.Default, a =>
			{
				if (string.IsNullOrWhiteSpace(page.TextFields[0].Text)) return;
				Directory.CreateDirectory(root);
				File.WriteAllText(AccountFile, page.TextFields[0].Text.Trim());
				// As the SDK does, the app hears of the link through its URL scheme.
				UIApplication.SharedApplication.Delegate.OpenUrl(UIApplication.SharedApplication, new NSUrl("db-" + AppKey + "://1/connect"), new NSDictionary());
			}));
			controller.PresentViewController(page, true, null);
		}

		public void Unlink() => File.Delete(AccountFile);

		string Local(string path)
		{
			if (!IsLinked) throw new InvalidOperationException("Dropbox is not linked.");
			return Path.Combine(root, UserId, path.TrimStart('/'));
		}

		public void CreateFolder(string path) => Directory.CreateDirectory(Local(path));

		/// <summary>The paths of the files in a folder, with when each was last changed.</summary>
		public Tuple<string, DateTime>[] ListFolder(string path)
		{
			var folder = Local(path);
			return !Directory.Exists(folder) ? new Tuple<string, DateTime>[0]
				: Directory.GetFiles(folder).Select(f => Tuple.Create(path.TrimEnd('/') + "/" + Path.GetFileName(f), File.GetLastWriteTimeUtc(f))).ToArray();
		}

		public void Upload(string localFile, string path)
		{
			var target = Local(path);
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(localFile, target, true);
			File.SetLastWriteTimeUtc(target, File.GetLastWriteTimeUtc(localFile));
		}

		public void Download(string path, string localFile)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(localFile));
			File.Copy(Local(path), localFile, true);
		}
	}
}
