/*
 * Tracks license acceptance by version number. The agreement counts as accepted only when the
 * stored version equals LicenseAgreementVersion, and the bundled PDF is found by that same number.
 */
using Foundation;
using UIKit;

using WelmeBex.Mobile.Applications.Shared;

namespace WelmeBex.Mobile.Applications
{
    static class LicenseHelper
    {
        internal const int LicenseAgreementVersion = 4;

        public static bool DidAcceptLicenseAgreement
        {
            get
            {
                return OBD2ApplicationBase.Instance.Settings.LicenseAgreementVersionNumber == LicenseHelper.LicenseAgreementVersion;
            }
        }

        internal static string LicenseAgreementPath
        {
            get
            {
                // With version 4 this looks up "License-4.pdf" in the main bundle; the lookup
                // returns null when no such resource exists.
                return NSBundle.MainBundle.PathForResource ("License-" + LicenseAgreementVersion, ofType: "pdf");
            }
        }
    }
}
