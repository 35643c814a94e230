namespace WelmeBex.Mobile.Applications.Utilities
{
	/// <summary>
	/// A path in the user's Dropbox.
	/// </summary>
	public class DropboxPath
	{
		public DropboxPath(string path)
		{
			Path = path;
		}

		public string Path { get; private set; }

		public static explicit operator DropboxPath(string path) => new DropboxPath(path);

		public override string ToString() => Path;
	}
}
