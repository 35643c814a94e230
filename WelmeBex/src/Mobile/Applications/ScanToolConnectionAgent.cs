/*
 * Adds a Scan Tool bar button to a controller; a tap presents an alert whose text and action
 * follow the connection state read at the moment of the tap.
 */
using System.Linq;
using UIKit;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
  /// <summary>
  /// The scan tool connection dialog of a screen: a bar button that shows the connection's state and
  /// connects or disconnects.
  /// </summary>
  public static class ScanToolConnectionAgent
  {
    const string ScanTool = "Scan Tool";

    public static void AddScanToolConnectionDialog(UIViewController controller, bool animated = false)
    {
      // Dropping any button already titled Scan Tool means repeated calls leave exactly one,
      // appended after the other right-side buttons, which keep their order.
      var items = (controller.NavigationItem.RightBarButtonItems ?? new UIBarButtonItem[0]).Where(i => i.Title != ScanTool);
      controller.NavigationItem.RightBarButtonItems = items.Concat(new[] { new UIBarButtonItem(ScanTool, UIBarButtonItemStyle.Plain, (s, e) => showDialog(controller, animated)) }).ToArray();
    }

    static void showDialog(UIViewController controller, bool animated)
    {
      var state = OBD2Device.Current.State;
      var dialog = UIAlertController.Create(ScanTool, state.ToString(), UIAlertControllerStyle.Alert);
      dialog.AddAction(UIAlertAction.Create("Cancel", UIAlertActionStyle.Cancel, null));
      // Only Disconnected offers Connect; every other state offers Disconnect.
      if (state == ConnectionStatus.Disconnected)
        dialog.AddAction(UIAlertAction.Create("Connect", UIAlertActionStyle.Default, a => OBD2Device.BeginReceivingData()));
      else
        dialog.AddAction(UIAlertAction.Create("Disconnect", UIAlertActionStyle.Destructive, a => OBD2Device.Disconnect()));
      controller.PresentViewController(dialog, animated, null);
    }
  }
}
