/*
 * Lets the user pick the unit system from a radio group built by UnitsPreferencesHandlers, where
 * positions 0, 1 and 2 are read as US, Metric and Auto. Each appearance selects the stored
 * preference, with US passed as the default, and the base page's save on disappearing writes the
 * selection back. The menu button makes a new main menu the only controller of the navigation
 * stack.
 */
using System;
using Foundation;
using UIKit;

using MonoTouch.Dialog;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
  public class UnitsPreferencesView : BasePreferencesView
  {
    public UnitsPreferencesView()
      : base()
    {
    }

    public override void ViewDidLoad()
    {
      base.ViewDidLoad();
      this.AddMenuButton(UIImage.FromFile(Internal.Resource.UnitsPref_menu__10287_png), HandleMenuButtonClicked);
    }

    public override void ViewDidAppear(bool animated)
    {
      selectUnitRadioGroupIndex(
        Preferences.GetEnumPreference<UnitSystem>(AppPreferences.Defaults_UnitSystemPreference, UnitSystem.US));
      base.ViewDidAppear(animated);
    }

    public override void SavePreferences()
    {
      // Any selection other than 0 or 1, including -1 for none, saves Auto.
      RadioSelectionGroupRoot radGrpRoot = (RadioSelectionGroupRoot)Root;
      int selected = radGrpRoot.RadioGroup.Selected;
      UnitsPreferencesHandlers.SaveUnitSystemPreference(
        selected == 0 ? UnitSystem.US :
        selected == 1 ? UnitSystem.Metric : UnitSystem.Auto);
    }

    protected override RootElement CreatePreferencesRoot()
    {
      return UnitsPreferencesHandlers.CreateRoot();
    }

    void selectUnitRadioGroupIndex(UnitSystem unitSystem)
    {
      RadioSelectionGroupRoot root = Root as RadioSelectionGroupRoot;
      root.RadioGroup.Selected = unitSystem == UnitSystem.US ? 0 :
                                 unitSystem == UnitSystem.Metric ? 1 : 2;
    }

    void HandleMenuButtonClicked(object sender, EventArgs e)
    {
      SchedulePushRootControllerForTopPresentedController(new MainMenuView());
    }
  }
}
