using System;
using System.Linq;
using MonoTouch.Dialog;
using WelmeBex.OBD2;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
  /// <summary>
  /// Base for preference pages: settings are saved whenever the page is leaving the screen.
  /// </summary>
  public abstract class BasePreferencesView : BaseDialogViewController
  {
    public override void ViewDidLoad()
    {
      base.ViewDidLoad();
      configureNewRoot();
    }

    public override void ViewWillDisappear(bool animated)
    {
      // Saved before the base call so values are stored while the page's elements still exist.
      SavePreferences();
      base.ViewWillDisappear(animated);
    }

    public override void ViewDidAppear(bool animated)
    {
      base.ViewDidAppear(animated);
      ScanToolConnectionAgent.AddScanToolConnectionDialog(this, true);
    }

    /// <summary>
    /// The page's preferences, as its handlers build them.
    /// </summary>
    protected abstract RootElement CreatePreferencesRoot();

    void configureNewRoot()
    {
      // The built root is swapped for the page's preferences root, whose sections are then
      // reloaded with a left slide.
      RootElement newRoot = CreatePreferencesRoot();
      Root = newRoot;
      foreach (Section section in newRoot) newRoot.Reload(section, UITableViewRowAnimation.Left);
    }
    /// <summary>
    /// A bar button with the picture that runs the handler.
    /// </summary>
    protected void AddMenuButton(UIImage image, EventHandler handler)
    {
      addBarButton(new UIBarButtonItem(image, UIBarButtonItemStyle.Plain, handler));
    }

    /// <summary>
    /// After the current event, the controller becomes the only one of the navigation on top.
    /// </summary>
    protected void SchedulePushRootControllerForTopPresentedController(UIViewController controller)
    {
      BeginInvokeOnMainThread(() => (Util.GetIndependentVisibleViewController().NavigationController ?? NavigationController).SetViewControllers(new[] { controller }, true));
    }

    protected void addBarButton(UIBarButtonItem item)
    {
      NavigationItem.RightBarButtonItems = (NavigationItem.RightBarButtonItems ?? new UIBarButtonItem[0]).Concat(new[] { item }).ToArray();
    }

    protected void removeBarButton(string title)
    {
      NavigationItem.RightBarButtonItems = NavigationItem.RightBarButtonItems?.Where(i => i.Title != title).ToArray();
    }
  }
}
