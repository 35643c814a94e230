/*
 * Reads the OS version once, in the static constructor, and caches whether it is at least each
 * listed version. The properties never change for the life of the process.
 */
using Foundation;
using UIKit;


namespace WelmeBex.Mobile.Applications
{
    static class VersionHelper
    {
        static VersionHelper ()
		{
            var device = UIDevice.CurrentDevice;

			// CheckSystemVersion is true when the running version is at least major.minor. For
			// example, on 10.3 this is false while the 10.3 and earlier checks are true.
			IsVersion11OrLater = device.CheckSystemVersion(11, 0);
			IsVersion10p3OrLater = device.CheckSystemVersion(10, 3);
			IsVersion9p1OrLater = device.CheckSystemVersion(9, 1);
			IsVersion9OrLater = device.CheckSystemVersion(9, 0);
			IsVersion8p4OrLater = device.CheckSystemVersion(8, 4);
			IsVersion8OrLater = device.CheckSystemVersion(8, 0);
        }

        public static bool IsVersion8OrLater { get; }
        public static bool IsVersion8p4OrLater { get; }
        public static bool IsVersion9OrLater { get; }
		public static bool IsVersion9p1OrLater { get; }
		public static bool IsVersion10p3OrLater { get; }
		public static bool IsVersion11OrLater { get; }
	}
}
