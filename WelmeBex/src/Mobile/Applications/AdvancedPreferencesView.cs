/*
 * Advanced preferences page: its root comes from AdvancedPreferencesHandlers and is saved through
 * them, and turning the J1850 safe-mode switch on raises a confirmation alert.
 */
using CoreGraphics;
using System;
using Foundation;
using UIKit;

using MonoTouch.Dialog;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
  public class AdvancedPreferencesView : BasePreferencesView
  {
    public AdvancedPreferencesView()
      : base()
    {
    }

    public override void ViewDidAppear(bool animated)
    {
      // The scan tool element is set up before the base appearance, which then adds the connection
      // dialog.
      BaseDialogViewController.CreateScanToolElement(this);
      base.ViewDidAppear(animated);
    }

    public override void SavePreferences()
    {
      AdvancedPreferencesHandlers.Save();
    }

    protected override RootElement CreatePreferencesRoot()
    {
      var root = AdvancedPreferencesHandlers.CreateRoot();
      // Attached after CreateRoot, because the handlers' DisableJ1850SafeMode element is what
      // raises this event.
      AdvancedPreferencesHandlers.DisableJ1850SafeMode.ValueChanged += DisableJ1850SafeModeElement_ValueChanged;
      return root;
    }

    void DisableJ1850SafeModeElement_ValueChanged(object sender, EventArgs e)
    {
      // A sender that is not a BooleanElement casts to null, and nothing is shown.
      BooleanElement disableJ1850SafeModeElement = sender as BooleanElement;
      // Only switching the option on asks for confirmation; switching it off is accepted silently.
      if (disableJ1850SafeModeElement != null && disableJ1850SafeModeElement.Value == true)
      {
        UIAlertController alert = new UIAlertController
        {
          Title = "Warning!!!",
          Message = "Disabling can cause a J1850 fault on modules and a loss of security. Ok?",
        };
        // YES keeps the new value, NO turns the switch back off.
        alert.AddAction(UIAlertAction.Create(
          "YES",
          UIAlertActionStyle.Default,
          action => { }
          ));
        alert.AddAction(UIAlertAction.Create(
          "NO",
          UIAlertActionStyle.Default,
          action => disableJ1850SafeModeElement.Value = false
          ));
        // The alert does not block: the switch already reads on while it is shown, until NO resets
        // it.
        PresentViewController(alert, animated: true, completionHandler: null);
      }
    }
  }
}
