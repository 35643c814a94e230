/*
 * Sets which items the data log records. The rows come from CSVLogRecorder.LoggedItems: one per
 * logged item, each able to swap its item, followed by a Choose Items row that picks several at
 * once. Any choice is saved as a comma-separated list of names, and then the whole root is rebuilt
 * and the scan tool connection dialog is added or warned about again. Pickers are pushed onto the
 * navigation controller, or shown through NavigationHelper when there is none.
 */
using System;
using System.Linq;
using Foundation;
using UIKit;
using MonoTouch.Dialog;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Mobile.Applications.Comm;
using WelmeBex.Mobile.Applications.Logging;
using WelmeBex.Device;
using WelmeBex.Mobile.Applications.LoggableItems;
using WelmeBex.Mobile.Applications.Logs;

namespace WelmeBex.Mobile.Applications
{
  public class LoggingSetupView : BaseDialogViewController
  {
    public override void ViewDidLoad()
    {
      base.ViewDidLoad();
      PushAvailability();
    }

    public override void ViewDidAppear(bool animated)
    {
      base.ViewDidAppear(animated);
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

    /// <summary>
    /// The rows: each logged item, which can be swapped for another, then the row choosing several
    /// at once. The chosen items are the logged-items preference.
    /// </summary>
    void PushAvailability()
    {
      var items = new Section("Logged Items");
      var logged = CSVLogRecorder.LoggedItems();
      for (var i = 0; i < logged.Length; i++)
      {
        // The index is copied so that each row's callback writes its own slot and not the loop's
        // final value.
        var slot = i;
        // Distinct drops any duplicate a swap creates. For example, with A, B, C, setting slot 1
        // to A saves A, C.
        items.Add(new LoggableItemTableHelper(item => { logged[slot] = item; Save(logged.Distinct().ToArray()); }).CreateRoot("Item " + (i + 1), logged[i]));
      }
      Root = new RootElement("Logging Setup") { items, new Section { new MultipleLoggableItemPushableElement(this) } };
    }

    void Save(LoggableItem[] items)
    {
      // The items are stored as their names joined by commas, in the order given.
      Preferences.SetPreference(AppPreferences.DataLogging_LoggedItems, string.Join(",", items.Select(i => i.Name)));
      PushAvailability();
      BaseViewController.AddOrWarnAboutScanToolConnectionDialog(this);
    }

    void pushRoot(RootElement root)
    {
      DialogViewController dvc = new DialogViewController(root, true)
      {
        Autorotate = true
      };

      pushViewController(dvc);
    }

    void pushViewController(UIViewController viewController)
    {
      if (NavigationController != null) NavigationController.PushViewController(viewController, true);
      else NavigationHelper.ShowViewController(viewController);
    }

    class MultipleLoggableItemPushableElement : CellStyledStringElement
    {
      readonly LoggingSetupView view;
      /// <summary>
      /// The list is read once when the element is built, and it is replaced whenever the picker
      /// reports a choice.
      /// </summary>
      LoggableItem[] results = CSVLogRecorder.LoggedItems();

      public MultipleLoggableItemPushableElement(LoggingSetupView view) : base("Choose Items")
      {
        this.view = view;
        Value = results.Length + " chosen";
        Tapped += HandleAccessoryTapped;
      }

      public void ApplyResults()
      {
        view.Save(results);
      }

      void HandleAccessoryTapped()
      {
        // The picker starts from the current results, and each choice replaces them and saves at
        // once.
        var root = new MultipleLoggableItemTableHelper(items => { results = items; ApplyResults(); }).CreateRoot(Caption, results);
        view.pushRoot(root);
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
