// WARNING
//
// This file has been generated automatically by Visual Studio from the outlets and
// actions declared in your storyboard file.
// Manual changes to this file will not be maintained.
//
using Foundation;
using System.CodeDom.Compiler;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
    partial class IAPProductsDetailViewController
    {
        [Outlet]
        UIKit.UIButton buyButton { get; set; }

        [Outlet]
        UIKit.UITextView descriptionTextView { get; set; }

        [Outlet]
        UIKit.UILabel downloadSizeLabel { get; set; }

        [Outlet]
        UIKit.UILabel titleLabel { get; set; }

        [Outlet]
        UIKit.NSLayoutConstraint titleLabelTop { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (buyButton != null) {
                buyButton.Dispose ();
                buyButton = null;
            }

            if (descriptionTextView != null) {
                descriptionTextView.Dispose ();
                descriptionTextView = null;
            }

            if (downloadSizeLabel != null) {
                downloadSizeLabel.Dispose ();
                downloadSizeLabel = null;
            }

            if (titleLabel != null) {
                titleLabel.Dispose ();
                titleLabel = null;
            }

            if (titleLabelTop != null) {
                titleLabelTop.Dispose ();
                titleLabelTop = null;
            }
        }
    }
}
