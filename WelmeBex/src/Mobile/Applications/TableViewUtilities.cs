/*
 * Provides dialog controller layers. The base layer adds a contents button and, on rotation,
 * resizes the table above the toolbar. The searchable layer builds its own view: a grouped table
 * over a 44-point hidden toolbar at the bottom. The outer layer puts a Done button in that toolbar
 * that dismisses the controller, and shows the toolbar only while the view is on screen.
 */
using MonoTouch.Dialog;
using UIKit;
using CoreGraphics; 
using MapKit;
using System;
using Foundation;
using ObjCRuntime;


namespace WelmeBex.Mobile.Applications
{
	using Extensions;

	public static class TableViewUtilities
	{
		public class SearchableWithDoneRotationAwareDialogViewController : SearchableRotationAwareDialogViewController
		{
			public override void LoadView()
			{
				base.LoadView();
				
				// The 48×44 frame gives the button a touch area of full toolbar height.
				var doneButton = new UIButton_WithHitArea(new CGRect(0, 0, 48, 44));
				doneButton.SetTitle("Done_", UIControlState.Normal);
				doneButton.SetTitleColor(Theme.CurrentThemeIsDark ? UIColor.FromRGB(0xaf, 0xad, 0xff) : UIColor.FromRGB(0x32, 0x6d, 0xff), UIControlState.Normal);
				// When focused, the title keeps the light-theme blue at half alpha, whatever the
				// theme.
				doneButton.SetTitleColor(UIColor.FromRGB(0x32, 0x6d, 0xff).ColorWithAlpha(.5f), UIControlState.Focused);
				doneButton.TouchUpInside += DoneButton_Clicked;
				
				
				this.Toolbar.Items = new[] { new UIBarButtonItem(doneButton) };
			}
			
			private void DoneButton_Clicked(object sender, EventArgs e)
			{
				DismissViewController(true, null);
			}
			
			public override void ViewDidAppear(bool animated)
			{
				base.ViewDidAppear(animated);
				
				Toolbar.Hidden = false;
			}
			
			public override void ViewWillDisappear(bool animated)
			{
				base.ViewWillDisappear(animated);
				
				Toolbar.Hidden = true;
			}
		}
		
		public class SearchableRotationAwareDialogViewController : RotationAwareDialogViewController
		{
			public override void LoadView()
			{
				var bounds = UIScreen.MainScreen.Bounds;
				View = new UIView(bounds);
				
				// The type test looks at the table view already present, so the subclass that
				// raises indexed-row events is kept.
				if (TableView is UITableViewWithEventsForIndexedRows)
					TableView = new UITableViewWithEventsForIndexedRows(new CGRect(0, 0, bounds.Width, bounds.Height - 44), UITableViewStyle.Grouped);
				else
					TableView = new UITableView(new CGRect(0, 0, bounds.Width, bounds.Height - 44), UITableViewStyle.Grouped);
				
				
				
				if (TableView.TableHeaderView != null) { TableView.TableHeaderView.UserInteractionEnabled = false; }
				if (TableView.TableFooterView != null) { TableView.TableFooterView.UserInteractionEnabled = false; }
				
				// The table stops 44 points above the bottom to leave room for the toolbar.
				TableView.Frame = new CGRect(0, 0, bounds.Width, bounds.Height - 44);
				
				TableView.Autosize();
				TableView.ContentMode = UIViewContentMode.ScaleAspectFill;
				View.AddSubview(TableView);
				
				// The toolbar sits in the bottom 44 points and starts hidden; ViewDidAppear in the
				// Done subclass shows it.
				Toolbar = new UIToolbar(new CGRect(0, View.Bounds.Height - 44, View.Bounds.Width, 44)) {
					AutosizesSubviews = true,
					Hidden = true,
					BarStyle = UIApplication.SharedApplication.StatusBarStyle == UIStatusBarStyle.Default ? UIBarStyle.Default : UIBarStyle.Black,
					TintColor = Theme.CurrentThemeIsDark ? UIColor.FromRGB(0xaf, 0xad, 0xff) : UIColor.FromRGB(0x32, 0x6d, 0xff) };
				
				// The toolbar fades to 0.8 alpha over 0.2 seconds.
				UIView.Animate(.2d, () => Toolbar.Alpha = .8f);
				
				View.AddSubview(Toolbar);
				
				View.UserInteractionEnabled = true;
			}
		}
		
		public class RotationAwareDialogViewController : DeletableDialogViewController, IShowContentsButton
		{
			public void AddContentsButton(UIBarButtonItem button)
			{
				NavigationItem.LeftBarButtonItem = button;
			}
			
			public void RemoveContentsButton()
			{
				NavigationItem.LeftBarButtonItem = null;
			}
			
			public override void DidRotate(UIInterfaceOrientation fromInterfaceOrientation)
			{
				base.DidRotate(fromInterfaceOrientation);
				
				// The table takes the height that is left above the toolbar. For example, a view
				// 768 high with a 44-high toolbar gives a table 724 high, and the toolbar is
				// placed at y 724.
				TableView.Frame = new CGRect(0, 0, View.Bounds.Width, View.Bounds.Height - this.Toolbar.Bounds.Height);
				TableView.Autosize();
				
				Toolbar.Frame = new CGRect(0, View.Bounds.Height - this.Toolbar.Bounds.Height, View.Bounds.Width, this.Toolbar.Bounds.Height);
			}
		}
	}
}
