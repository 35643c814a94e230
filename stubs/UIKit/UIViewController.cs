// Stand-in for UIKit's view controllers and their containers: views load when first read, and showing, pushing, presenting and dismissing call the appear and disappear overrides.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIViewController : UIResponder
	{
		UIView view;
		bool visible;
		UINavigationItem navigationItem;

		public UIViewController() { }
		public UIViewController(IntPtr handle) : base(handle) { }
		/// <summary>
		/// The nib name and bundle are ignored; no nib is loaded and the view comes from LoadView.
		/// </summary>
		public UIViewController(string nibName, NSBundle bundle) { }

		public UIView View
		{
			get
			{
				if (view == null)
				{
					LoadView();
					if (view == null) view = new UIView(UIScreen.MainScreen.Bounds);
					ViewDidLoad();
				}
				return view;
			}
			set => view = value;
		}
		public bool IsViewLoaded => view != null;
		public virtual void LoadView() { view = new UIView(UIScreen.MainScreen.Bounds); }
		public virtual void ViewDidLoad() { }
		public virtual void ViewWillAppear(bool animated) { }
		public virtual void ViewDidAppear(bool animated) { }
		public virtual void ViewWillDisappear(bool animated) { }
		public virtual void ViewDidDisappear(bool animated) { }
		public virtual void ViewWillLayoutSubviews() { }
		public virtual void ViewDidLayoutSubviews() { }
		public virtual void DidReceiveMemoryWarning() { }
		public virtual void DidRotate(UIInterfaceOrientation fromInterfaceOrientation) { }
		public virtual void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration) { }
		public virtual bool ShouldAutorotate() => true;
		public virtual bool ShouldAutorotateToInterfaceOrientation(UIInterfaceOrientation toInterfaceOrientation) => true;
		public virtual UIInterfaceOrientationMask GetSupportedInterfaceOrientations() => UIInterfaceOrientationMask.All;
		public virtual UIStatusBarStyle PreferredStatusBarStyle() => UIStatusBarStyle.Default;
		/// <summary>
		/// Orientation is fixed at LandscapeLeft, unlike UIKit, which reports the current one.
		/// </summary>
		public UIInterfaceOrientation InterfaceOrientation => UIInterfaceOrientation.LandscapeLeft;

		public virtual string Title { get; set; }
		public UINavigationItem NavigationItem => navigationItem ?? (navigationItem = new UINavigationItem());
		public UITabBarItem TabBarItem { get; set; }
		public UIBarButtonItem[] ToolbarItems { get; set; }
		public void SetToolbarItems(UIBarButtonItem[] items, bool animated) => ToolbarItems = items;
		public UIModalPresentationStyle ModalPresentationStyle { get; set; }
		public UIModalTransitionStyle ModalTransitionStyle { get; set; }
		public bool ModalInPopover { get; set; }
		public bool ModalInPresentation { get; set; }
		public CGSize PreferredContentSize { get; set; }
		public CGSize ContentSizeForViewInPopover { get; set; }
		public UIRectEdge EdgesForExtendedLayout { get; set; }
		public bool AutomaticallyAdjustsScrollViewInsets { get; set; }
		public bool ExtendedLayoutIncludesOpaqueBars { get; set; }
		public bool HidesBottomBarWhenPushed { get; set; }
		public UIPopoverPresentationController PopoverPresentationController => popover ?? (popover = new UIPopoverPresentationController());
		UIPopoverPresentationController popover;

		public UIViewController ParentViewController { get; internal set; }
		public UINavigationController NavigationController => ParentViewController as UINavigationController ?? ParentViewController?.NavigationController;
		public UITabBarController TabBarController => ParentViewController as UITabBarController ?? ParentViewController?.TabBarController;
		public UISplitViewController SplitViewController => ParentViewController as UISplitViewController ?? ParentViewController?.SplitViewController;
		public UIViewController PresentedViewController { get; private set; }
		public UIViewController PresentingViewController { get; private set; }
		readonly List<UIViewController> children = new List<UIViewController>();
		public UIViewController[] ChildViewControllers => children.ToArray();
		/// <summary>
		/// UIKit calls WillMoveToParentViewController on the child when it is added; this stub does
		/// not, and DidMove and WillMove are empty.
		/// </summary>
		public void AddChildViewController(UIViewController child) { if (!children.Contains(child)) children.Add(child); child.ParentViewController = this; }
		public void RemoveFromParentViewController() { ParentViewController?.children.Remove(this); ParentViewController = null; }
		public void DidMoveToParentViewController(UIViewController parent) { }
		public void WillMoveToParentViewController(UIViewController parent) { }

		public void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action completionHandler)
		{
			var window = UIApplication.SharedApplication.KeyWindow;
			var presenter = window.Presented.LastOrDefault() ?? this;
			viewControllerToPresent.PresentingViewController = presenter;
			presenter.PresentedViewController = viewControllerToPresent;
			window.Presented.Add(viewControllerToPresent);
			// The presented controller appears at once and the completion runs before this method
			// returns; UIKit calls the completion after the presentation ends.
			viewControllerToPresent.Appear();
			completionHandler?.Invoke();
		}

		public void DismissViewController(bool animated, Action completionHandler)
		{
			var window = UIApplication.SharedApplication.KeyWindow;
			var target = PresentedViewController;
			if (target == null)
				for (var vc = this; vc != null && target == null; vc = vc.ParentViewController)
					if (window.Presented.Contains(vc)) target = vc;
			var at = target == null ? -1 : window.Presented.IndexOf(target);
			var gone = new List<UIViewController>();
			if (at >= 0)
			{
				gone = window.Presented.Skip(at).Reverse().ToList();
				window.Presented.RemoveRange(at, window.Presented.Count - at);
				foreach (var vc in gone)
				{
					if (vc.PresentingViewController != null) vc.PresentingViewController.PresentedViewController = null;
					vc.PresentingViewController = null;
				}
			}
			// An animated dismissal ends after the code that asked for it has run.
			Action end = () => { foreach (var vc in gone) vc.Disappear(); completionHandler?.Invoke(); };
			if (animated) MainThread.Post(end); else end();
		}

		/// <summary>An alert goes alone, as iOS shows it in a window of its own: what was presented over it stays.</summary>
		internal void DismissAlone()
		{
			if (!UIApplication.SharedApplication.KeyWindow.Presented.Remove(this)) return;
			if (PresentedViewController != null) PresentedViewController.PresentingViewController = PresentingViewController;
			if (PresentingViewController != null) PresentingViewController.PresentedViewController = PresentedViewController;
			PresentingViewController = PresentedViewController = null;
			Disappear();
		}

		public void DismissModalViewController(bool animated) => DismissViewController(animated, null);
		public void PresentModalViewController(UIViewController modalViewController, bool animated) => PresentViewController(modalViewController, animated, null);

		internal bool IsVisible => visible;

		/// <summary>The view comes on the screen: load it if needed, call the appear overrides, and bring the shown children with it.</summary>
		internal void Appear()
		{
			if (visible) return;
			var _ = View;
			// The appear and disappear overrides always receive true for animated, whatever the
			// caller asked, and ViewDidLayoutSubviews is never called here.
			ViewWillAppear(true);
			visible = true;
			ViewWillLayoutSubviews();
			ViewDidAppear(true);
			foreach (var c in VisibleChildren.ToList()) c.Appear();
		}

		internal void Disappear()
		{
			if (!visible) return;
			foreach (var c in VisibleChildren.ToList()) c.Disappear();
			ViewWillDisappear(true);
			visible = false;
			ViewDidDisappear(true);
		}

		internal virtual IEnumerable<UIViewController> VisibleChildren => Enumerable.Empty<UIViewController>();

		/// <summary>Shows the controller on the console screen: its title and bar buttons, then its view.</summary>
		internal virtual void Render(Screen s)
		{
			Screen.Title(s, this);
			RenderBarButtons(s);
			RenderContent(s);
			if (ToolbarItems != null) foreach (var i in ToolbarItems) i.Render(s);
		}

		internal void RenderBarButtons(Screen s)
		{
			var items = NavigationItem;
			foreach (var i in items.AllLeft) i.Render(s);
			foreach (var i in items.AllRight) i.Render(s);
		}

		internal virtual void RenderContent(Screen s) => View.Render(s);
	}

	public class UINavigationItem : NSObject
	{
		public string Title { get; set; }
		public string Prompt { get; set; }
		public UIView TitleView { get; set; }
		public bool HidesBackButton { get; set; }
		public UIBarButtonItem BackBarButtonItem { get; set; }
		public UIBarButtonItem LeftBarButtonItem { get; set; }
		public UIBarButtonItem RightBarButtonItem { get; set; }
		public UIBarButtonItem[] LeftBarButtonItems { get => LeftBarButtonItem == null ? null : left ?? new[] { LeftBarButtonItem }; set { left = value; LeftBarButtonItem = value?.FirstOrDefault(); } }
		public UIBarButtonItem[] RightBarButtonItems { get => RightBarButtonItem == null ? null : right ?? new[] { RightBarButtonItem }; set { right = value; RightBarButtonItem = value?.FirstOrDefault(); } }
		UIBarButtonItem[] left, right;
		public void SetLeftBarButtonItem(UIBarButtonItem item, bool animated) { left = null; LeftBarButtonItem = item; }
		public void SetRightBarButtonItem(UIBarButtonItem item, bool animated) { right = null; RightBarButtonItem = item; }
		public void SetLeftBarButtonItems(UIBarButtonItem[] items, bool animated) => LeftBarButtonItems = items;
		public void SetRightBarButtonItems(UIBarButtonItem[] items, bool animated) => RightBarButtonItems = items;
		public void SetHidesBackButton(bool hides, bool animated) => HidesBackButton = hides;
		internal IEnumerable<UIBarButtonItem> AllLeft => (left != null && left.FirstOrDefault() == LeftBarButtonItem ? left : new[] { LeftBarButtonItem }).Where(i => i != null);
		internal IEnumerable<UIBarButtonItem> AllRight => (right != null && right.FirstOrDefault() == RightBarButtonItem ? right : new[] { RightBarButtonItem }).Where(i => i != null);
	}

	public class UIBarItem : NSObject
	{
		public string Title { get; set; }
		public UIImage Image { get; set; }
		public bool Enabled { get; set; } = true;
		public nint Tag { get; set; }
		public void SetTitleTextAttributes(UITextAttributes attributes, UIControlState state) { }
	}

	public class UITextAttributes
	{
		public UIColor TextColor { get; set; }
		public UIFont Font { get; set; }
	}

	public class UIBarButtonItem : UIBarItem
	{
		public UIBarButtonItem() { }
		public UIBarButtonItem(UIBarButtonSystemItem systemItem) { SystemItem = systemItem; }
		public UIBarButtonItem(UIBarButtonSystemItem systemItem, EventHandler handler) { SystemItem = systemItem; Clicked += handler; }
		public UIBarButtonItem(UIView customView) { CustomView = customView; }
		public UIBarButtonItem(string title, UIBarButtonItemStyle style, EventHandler handler) { Title = title; Style = style; Clicked += handler; }
		public UIBarButtonItem(UIImage image, UIBarButtonItemStyle style, EventHandler handler) { Image = image; Style = style; Clicked += handler; }
		public UIBarButtonSystemItem? SystemItem { get; }
		public UIBarButtonItemStyle Style { get; set; }
		public UIView CustomView { get; set; }
		public UIColor TintColor { get; set; }
		public nfloat Width { get; set; }
		public event EventHandler Clicked;
		internal void Render(Screen s)
		{
			if (SystemItem == UIBarButtonSystemItem.FlexibleSpace || SystemItem == UIBarButtonSystemItem.FixedSpace) return;
			if (CustomView != null) { if (!CustomView.Hidden) CustomView.Render(s); return; }
			var label = Title ?? Image?.Name ?? SystemItem?.ToString() ?? "button";
			s.Touch(label, Enabled && Clicked != null ? () => Clicked(this, EventArgs.Empty) : (Action)null);
		}
	}

	public class UITabBarItem : UIBarItem
	{
		public UITabBarItem() { }
		public UITabBarItem(string title, UIImage image, nint tag) { Title = title; Image = image; Tag = tag; }
		public UITabBarItem(string title, UIImage image, UIImage selectedImage) { Title = title; Image = image; SelectedImage = selectedImage; }
		public UITabBarItem(UITabBarSystemItem systemItem, nint tag) { Title = systemItem.ToString(); Tag = tag; }
		public UIImage SelectedImage { get; set; }
		public string BadgeValue { get; set; }
	}

	public class UINavigationController : UIViewController
	{
		readonly List<UIViewController> stack = new List<UIViewController>();
		public UINavigationController() { }
		public UINavigationController(IntPtr handle) : base(handle) { }
		public UINavigationController(UIViewController rootViewController) { Push(rootViewController); }
		public UINavigationBar NavigationBar { get; } = new UINavigationBar();
		public UIToolbar Toolbar { get; } = new UIToolbar();
		public bool NavigationBarHidden { get; set; }
		public bool ToolbarHidden { get; set; } = true;
		public void SetNavigationBarHidden(bool hidden, bool animated) => NavigationBarHidden = hidden;
		public void SetToolbarHidden(bool hidden, bool animated) => ToolbarHidden = hidden;
		public UIViewController TopViewController => stack.LastOrDefault();
		public UIViewController VisibleViewController => PresentedViewController ?? TopViewController;
		public UIViewController[] ViewControllers
		{
			get => stack.ToArray();
			set => SetViewControllers(value, false);
		}
		public void SetViewControllers(UIViewController[] controllers, bool animated)
		{
			if (IsVisible) TopViewController?.Disappear();
			foreach (var c in stack) c.ParentViewController = null;
			stack.Clear();
			foreach (var c in controllers) Push(c);
			if (IsVisible) TopViewController?.Appear();
		}
		void Push(UIViewController vc) { stack.Add(vc); vc.ParentViewController = this; }
		public virtual void PushViewController(UIViewController viewController, bool animated)
		{
			if (IsVisible) TopViewController?.Disappear();
			Push(viewController);
			if (IsVisible) viewController.Appear();
		}
		public virtual UIViewController PopViewController(bool animated)
		{
			if (stack.Count < 2) return null;
			var top = stack.Last();
			if (IsVisible) top.Disappear();
			stack.RemoveAt(stack.Count - 1);
			top.ParentViewController = null;
			if (IsVisible) TopViewController.Appear();
			return top;
		}
		public UIViewController[] PopToRootViewController(bool animated)
		{
			var popped = new List<UIViewController>();
			while (stack.Count > 1) popped.Add(PopViewController(animated));
			return popped.ToArray();
		}
		public UIViewController[] PopToViewController(UIViewController viewController, bool animated)
		{
			var popped = new List<UIViewController>();
			while (stack.Count > 1 && TopViewController != viewController) popped.Add(PopViewController(animated));
			return popped.ToArray();
		}
		internal override IEnumerable<UIViewController> VisibleChildren => stack.Count == 0 ? Enumerable.Empty<UIViewController>() : new[] { stack.Last() };
		internal override void Render(Screen s)
		{
			var top = TopViewController;
			if (top == null) return;
			if (stack.Count > 1) s.Line("< back");
			top.Render(s);
			if (!ToolbarHidden && top.ToolbarItems != null) { }
		}
	}

	public class UISplitViewController : UIViewController
	{
		UIViewController[] controllers = new UIViewController[0];
		public UISplitViewController() { }
		public UISplitViewController(IntPtr handle) : base(handle) { }
		public UIViewController[] ViewControllers
		{
			get => controllers;
			set
			{
				foreach (var c in controllers) if (!value.Contains(c)) { if (IsVisible) c.Disappear(); c.ParentViewController = null; }
				var old = controllers;
				controllers = value ?? new UIViewController[0];
				foreach (var c in controllers) c.ParentViewController = this;
				if (IsVisible) foreach (var c in controllers) if (!old.Contains(c)) c.Appear();
			}
		}
		public UISplitViewControllerDisplayMode PreferredDisplayMode { get; set; }
		public nfloat PreferredPrimaryColumnWidthFraction { get; set; }
		public bool PresentsWithGesture { get; set; }
		public UISplitViewControllerDelegate Delegate { get; set; }
		internal override IEnumerable<UIViewController> VisibleChildren => controllers;
		internal override void Render(Screen s)
		{
			for (int i = PreferredDisplayMode == UISplitViewControllerDisplayMode.PrimaryHidden ? 1 : 0; i < controllers.Length; i++)
			{
				s.Line(i == 0 ? "[[ master ]]" : "[[ detail ]]");
				var c = controllers[i];
				s.Nest(() => c.Render(s));
			}
		}
	}

	public class UISplitViewControllerDelegate : NSObject { }

	public class UITabBarController : UIViewController
	{
		UIViewController[] controllers = new UIViewController[0];
		nint selected;
		public UITabBarController() { }
		public UITabBarController(IntPtr handle) : base(handle) { }
		public UITabBar TabBar { get; } = new UITabBar();
		public UIViewController[] ViewControllers { get => controllers; set => SetViewControllers(value, false); }
		public void SetViewControllers(UIViewController[] viewControllers, bool animated)
		{
			if (IsVisible) SelectedViewController?.Disappear();
			controllers = viewControllers ?? new UIViewController[0];
			foreach (var c in controllers) c.ParentViewController = this;
			if (selected >= controllers.Length) selected = 0;
			if (IsVisible) SelectedViewController?.Appear();
		}
		public nint SelectedIndex
		{
			get => selected;
			set
			{
				if (value == selected || value < 0 || value >= controllers.Length) { selected = value; return; }
				if (IsVisible) SelectedViewController?.Disappear();
				selected = value;
				if (IsVisible) SelectedViewController?.Appear();
				// The event fires on every in-range change, including changes made from code;
				// UIKit reports a selection to its delegate only when the user taps a tab.
				ViewControllerSelected?.Invoke(this, new UITabBarSelectionEventArgs(SelectedViewController));
			}
		}
		public UIViewController SelectedViewController
		{
			get => selected >= 0 && selected < controllers.Length ? controllers[(int)selected] : null;
			set => SelectedIndex = Array.IndexOf(controllers, value);
		}
		public event EventHandler<UITabBarSelectionEventArgs> ViewControllerSelected;
		internal override IEnumerable<UIViewController> VisibleChildren => SelectedViewController == null ? Enumerable.Empty<UIViewController>() : new[] { SelectedViewController };
		internal override void Render(Screen s)
		{
			Screen.Title(s, this);
			RenderBarButtons(s);
			for (int i = 0; i < controllers.Length; i++)
			{
				var index = i;
				var c = controllers[i];
				var label = c.TabBarItem?.Title ?? c.Title ?? c.GetType().Name;
				s.Touch("tab " + label + (i == selected ? " (selected)" : ""), () => SelectedIndex = index);
			}
			var sel = SelectedViewController;
			if (sel != null) s.Nest(() => sel.Render(s));
		}
	}

	public class UITabBarSelectionEventArgs : EventArgs
	{
		public UITabBarSelectionEventArgs(UIViewController viewController) { ViewController = viewController; }
		public UIViewController ViewController { get; }
	}

	public class UIPopoverPresentationController : NSObject
	{
		public CGRect SourceRect { get; set; }
		public UIView SourceView { get; set; }
		public UIBarButtonItem BarButtonItem { get; set; }
		public UIPopoverArrowDirection PermittedArrowDirections { get; set; }
		public UIPopoverPresentationControllerDelegate Delegate { get; set; }
	}

	public class UIPopoverPresentationControllerDelegate : NSObject
	{
		public virtual UIModalPresentationStyle GetAdaptivePresentationStyle(UIPresentationController forPresentationController) => UIModalPresentationStyle.None;
	}

	public class UIPresentationController : NSObject { }
}
