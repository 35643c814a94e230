using Foundation;
using UIKit;
using MonoTouch.Dialog;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Mobile.Applications.Comm;
using WelmeBex.Mobile.Applications.Logging;
using WelmeBex.Device;

namespace WelmeBex.Mobile.Applications
{
  public class LoggingSetupView : BaseDialogViewController
  {
    public override void ViewDidLoad()
    {
      base.ViewDidLoad();
      // Availability is pushed once when the view loads, not on every appearance.
      PushAvailability();
    }

    public override void ViewDidAppear(bool animated)
    {
      base.ViewDidAppear(animated);
      // Unlike the preference pages, this page adds the connection dialog or warns about it.
      BaseViewController.AddOrWarnAboutScanToolConnectionDialog(this);
    }

    public override void ViewWillDisappear(bool animated)
    {
      base.ViewWillDisappear(animated);
    }

    public override void ViewDidDisappear(bool animated)
    {
      base.ViewDidDisappear(animated);
    }

    void pushRoot(RootElement root)
    {
      // The dialog controller is only attached as a child of a new controller, which is never
      // presented.
      UIViewController viewController = new UIViewController();
      DialogViewController dvc = new DialogViewController(root)
      {
        Autorotate = true
      };

      viewController.AddChildViewController(dvc);
    }

    void pushViewController(UIViewController viewController)
    {
    }

    /// <summary>
    /// Row for several loggable items; ApplyResults and the tap handler have no body.
    /// </summary>
    class MultipleLoggableItemPushableElement : CellStyledStringElement
    {

      public void ApplyResults()
      {
      }

      void HandleAccessoryTapped()
      {
      }

      protected override void Dispose(bool disposing)
      {
        base.Dispose(disposing);
      }

    }

    class PushableElement : CellStyledStringElement
    {
      void HandleAccessoryTapped()
      {
      }
    }
  }
}
