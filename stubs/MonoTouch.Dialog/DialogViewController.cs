// Stand-in for MonoTouch.Dialog's DialogViewController: shows its root's sections and elements on the console screen; its table source says which rows can be deleted.
using System;
using System.Linq;
using Foundation;
using UIKit;

namespace MonoTouch.Dialog
{
	public class ViewClosingEventArgs : EventArgs
	{
		public bool CancelOtherApplicationActions { get; set; }
		public bool Cancel { get; set; }
	}

	public class DialogViewController : UITableViewController
	{
		RootElement root;
		public DialogViewController() : this((RootElement)null) { }
		public DialogViewController(RootElement root) { Root = root; }
		public DialogViewController(RootElement root, bool pushing) : this(root) { Pushing = pushing; }
		public DialogViewController(UITableViewStyle style, RootElement root) : base(style) { Root = root; }
		public DialogViewController(UITableViewStyle style, RootElement root, bool pushing) : this(style, root) { Pushing = pushing; }
		public DialogViewController(IntPtr handle) : base(handle) { }

		public RootElement Root
		{
			get => root;
			set
			{
				root = value;
				if (root != null) root.Controller = this;
			}
		}
		public bool Autorotate { get; set; }
		public bool Pushing { get; set; }
		/// <summary>
		/// Only stored in this stub; MonoTouch.Dialog adds a search bar to the table when it is
		/// set.
		/// </summary>
		public bool EnableSearch { get; set; }
		public string SearchPlaceholder { get; set; }
		public event EventHandler<ViewClosingEventArgs> ViewClosing;
		public event EventHandler RefreshRequested;

		public override string Title { get => base.Title ?? root?.Caption; set => base.Title = value; }

		/// <summary>What the table asks about the rows of the root, such as whether one can be deleted.</summary>
		public class Source : UITableViewSource
		{
			protected readonly DialogViewController Container;
			public Source(DialogViewController container) { Container = container; }
			protected RootElement Root => Container.Root;
		}
		public virtual Source CreateSizingSource(bool unevenRows) => new Source(this);
		Source source;
		internal Source TableSource => source ?? (source = CreateSizingSource(false));

		public void ReloadData() => TableView.ReloadData();
		/// <summary>
		/// Does nothing in this stub; MonoTouch.Dialog ends the pull-to-refresh display here.
		/// </summary>
		public void ReloadComplete() { }
		public void TriggerRefresh() => RefreshRequested?.Invoke(this, EventArgs.Empty);

		/// <summary>Shows a controller the way the library does: pushed on the navigation controller, else presented.</summary>
		public void ActivateController(UIViewController controller)
		{
			if (NavigationController != null) NavigationController.PushViewController(controller, true);
			else PresentViewController(new UINavigationController(controller), true, null);
		}

		public void DeactivateController(bool animated)
		{
			var args = new ViewClosingEventArgs();
			ViewClosing?.Invoke(this, args);
			if (args.Cancel) return;
			if (NavigationController != null && NavigationController.ViewControllers.Length > 1) NavigationController.PopViewController(animated);
			else DismissViewController(animated, null);
		}

		internal override void RenderContent(Screen s)
		{
			if (View == TableView) { RenderRoot(s); return; }
			var shown = false;
			foreach (var v in View.Subviews)
			{
				if (v.Hidden) continue;
				if (v == TableView) { RenderRoot(s); shown = true; }
				else v.Render(s);
			}
			if (!shown) RenderRoot(s);
		}

		void RenderRoot(Screen s)
		{
			if (root == null) return;
			foreach (var section in root.Sections.ToArray())
				if (section.Visible) section.Render(s, this);
		}
	}
}
