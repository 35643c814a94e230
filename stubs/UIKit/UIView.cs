// Stand-in for UIKit's views: they keep their state and show their text on the console screen; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIResponder : NSObject
	{
		public UIResponder() { }
		public UIResponder(IntPtr handle) : base(handle) { }
		/// <summary>
		/// Both responder calls return true without changing which object is first responder; in
		/// UIKit the base responder refuses to become first responder unless
		/// CanBecomeFirstResponder is true.
		/// </summary>
		public virtual bool ResignFirstResponder() => true;
		public virtual bool BecomeFirstResponder() => true;
	}

	public class UIView : UIResponder
	{
		readonly List<UIView> subviews = new List<UIView>();
		public UIView() { }
		public UIView(IntPtr handle) : base(handle) { }
		public UIView(CGRect frame) { Frame = frame; }

		public virtual CGRect Frame { get; set; }
		public CGRect Bounds { get => new CGRect(0, 0, Frame.Width, Frame.Height); set => Frame = new CGRect(Frame.X, Frame.Y, value.Width, value.Height); }
		public CGPoint Center { get; set; }
		public virtual UIColor BackgroundColor { get; set; }
		public UIColor TintColor { get; set; }
		public bool Hidden { get; set; }
		public nfloat Alpha { get; set; } = 1;
		public bool UserInteractionEnabled { get; set; } = true;
		public bool AutosizesSubviews { get; set; }
		public bool ClipsToBounds { get; set; }
		public bool Opaque { get; set; }
		public bool MultipleTouchEnabled { get; set; }
		public bool TranslatesAutoresizingMaskIntoConstraints { get; set; }
		public UIViewAutoresizing AutoresizingMask { get; set; }
		public UIViewContentMode ContentMode { get; set; }
		public UIEdgeInsets LayoutMargins { get; set; }
		public nint Tag { get; set; }
		public CoreAnimation.CALayer Layer { get; } = new CoreAnimation.CALayer();
		public UIView Superview { get; private set; }
		public UIView[] Subviews => subviews.ToArray();
		public UIWindow Window => this as UIWindow ?? Superview?.Window;
		public NSLayoutConstraint[] Constraints => constraints.ToArray();
		readonly List<NSLayoutConstraint> constraints = new List<NSLayoutConstraint>();
		readonly List<UIGestureRecognizer> gestures = new List<UIGestureRecognizer>();

		public void AddSubview(UIView view)
		{
			if (view == null) return;
			view.RemoveFromSuperview();
			subviews.Add(view);
			view.Superview = this;
		}
		public void InsertSubview(UIView view, nint atIndex) { AddSubview(view); subviews.Remove(view); subviews.Insert(Math.Min((int)atIndex, subviews.Count), view); }
		public void InsertSubviewBelow(UIView view, UIView siblingSubview) { AddSubview(view); subviews.Remove(view); subviews.Insert(Math.Max(0, subviews.IndexOf(siblingSubview)), view); }
		public void BringSubviewToFront(UIView view) { if (subviews.Remove(view)) subviews.Add(view); }
		public void SendSubviewToBack(UIView view) { if (subviews.Remove(view)) subviews.Insert(0, view); }
		public void RemoveFromSuperview() { Superview?.subviews.Remove(this); Superview = null; }
		public void AddConstraint(NSLayoutConstraint constraint) => constraints.Add(constraint);
		public void AddConstraints(NSLayoutConstraint[] list) => constraints.AddRange(list);
		public void RemoveConstraints(NSLayoutConstraint[] list) { foreach (var c in list) constraints.Remove(c); }
		public void AddGestureRecognizer(UIGestureRecognizer recognizer) => gestures.Add(recognizer);
		public void RemoveGestureRecognizer(UIGestureRecognizer recognizer) => gestures.Remove(recognizer);
		public UIGestureRecognizer[] GestureRecognizers => gestures.ToArray();
		/// <summary>
		/// SizeToFit does nothing here, so the frame keeps its size; UIKit resizes the view to what
		/// SizeThatFits returns.
		/// </summary>
		public virtual void SizeToFit() { }
		public virtual CGSize SizeThatFits(CGSize size) => Frame.Size;
		public void SetNeedsDisplay() { }
		/// <summary>
		/// SetNeedsLayout and LayoutIfNeeded are empty, so nothing in this stub calls
		/// LayoutSubviews, unlike UIKit, where a pending layout pass calls it.
		/// </summary>
		public void SetNeedsLayout() { }
		public void LayoutIfNeeded() { }
		public virtual void LayoutSubviews() { }
		public virtual void Draw(CGRect rect) { }
		/// <summary>
		/// EndEditing only walks the subviews and returns true; it never resigns a first responder
		/// as UIKit does.
		/// </summary>
		public bool EndEditing(bool force) { foreach (var v in subviews) v.EndEditing(force); return true; }
		public UIView ViewWithTag(nint tag) => Tag == tag ? this : subviews.Select(v => v.ViewWithTag(tag)).FirstOrDefault(v => v != null);

		/// <summary>
		/// Each Animate overload runs the animation block at once, ignores the duration, delay and
		/// options, and calls the completion before returning; UIKit calls the completion after the
		/// animation ends.
		/// </summary>
		public static void Animate(double duration, Action animation) => animation();
		public static void Animate(double duration, Action animation, Action completion) { animation(); completion?.Invoke(); }
		public static void Animate(double duration, double delay, UIViewAnimationOptions options, Action animation, Action completion) { animation(); completion?.Invoke(); }
		public static void BeginAnimations(string animationID) { }
		public static void CommitAnimations() { }
		public static void SetAnimationDuration(double duration) { }

		/// <summary>Shows what the view holds on the console screen: its own text, then its visible subviews.</summary>
		internal virtual void Render(Screen s)
		{
			foreach (var v in subviews.ToArray())
				if (!v.Hidden) v.Render(s);
		}
	}

	public class UIControl : UIView
	{
		public UIControl() { }
		public UIControl(IntPtr handle) : base(handle) { }
		public UIControl(CGRect frame) : base(frame) { }
		public bool Enabled { get; set; } = true;
		public bool Selected { get; set; }
		public bool Highlighted { get; set; }
		public UIControlContentHorizontalAlignment HorizontalAlignment { get; set; }
		public UIControlContentVerticalAlignment VerticalAlignment { get; set; }
		public event EventHandler TouchUpInside;
		public event EventHandler TouchDown;
		public event EventHandler ValueChanged;
		public event EventHandler EditingChanged;
		public event EventHandler EditingDidEnd;
		/// <summary>A finger lifts inside the control.</summary>
		internal virtual void Tap() { TouchDown?.Invoke(this, EventArgs.Empty); TouchUpInside?.Invoke(this, EventArgs.Empty); }
		protected void RaiseValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);
		protected void RaiseEditing() { EditingChanged?.Invoke(this, EventArgs.Empty); EditingDidEnd?.Invoke(this, EventArgs.Empty); }
		/// <summary>
		/// Only ValueChanged and TouchUpInside are raised here; UIKit sends the actions for every
		/// event bit given.
		/// </summary>
		public void SendActionForControlEvents(UIControlEvent events)
		{
			if ((events & UIControlEvent.ValueChanged) != 0) RaiseValueChanged();
			if ((events & UIControlEvent.TouchUpInside) != 0) TouchUpInside?.Invoke(this, EventArgs.Empty);
		}
		internal bool HasTouchHandlers => TouchUpInside != null || TouchDown != null;
	}

	public class UIButton : UIControl
	{
		readonly Dictionary<UIControlState, string> titles = new Dictionary<UIControlState, string>();
		readonly Dictionary<UIControlState, UIColor> colors = new Dictionary<UIControlState, UIColor>();
		readonly Dictionary<UIControlState, UIImage> images = new Dictionary<UIControlState, UIImage>();
		public UIButton() { }
		public UIButton(IntPtr handle) : base(handle) { }
		public UIButton(CGRect frame) : base(frame) { }
		public UIButton(UIButtonType type) { ButtonType = type; }
		public static UIButton FromType(UIButtonType type) => new UIButton(type);
		public UIButtonType ButtonType { get; }
		public UILabel TitleLabel { get; } = new UILabel();
		public UIImageView ImageView { get; } = new UIImageView();
		public UIEdgeInsets ContentEdgeInsets { get; set; }
		public UIEdgeInsets ImageEdgeInsets { get; set; }
		public UIEdgeInsets TitleEdgeInsets { get; set; }
		/// <summary>
		/// CurrentTitle always reads the Normal title; UIKit uses the control's current state,
		/// falling back to Normal.
		/// </summary>
		public string CurrentTitle => Title(UIControlState.Normal);
		public UIColor CurrentTitleColor => TitleColor(UIControlState.Normal);
		public void SetTitle(string title, UIControlState forState) { titles[forState] = title; if (forState == UIControlState.Normal) TitleLabel.Text = title; }
		public string Title(UIControlState state) => titles.TryGetValue(state, out var t) ? t : null;
		public void SetTitleColor(UIColor color, UIControlState forState) => colors[forState] = color;
		public UIColor TitleColor(UIControlState state) => colors.TryGetValue(state, out var c) ? c : null;
		public void SetImage(UIImage image, UIControlState forState) => images[forState] = image;
		/// <summary>
		/// Background images share the dictionary used by SetImage, so one replaces the other for a
		/// state, unlike UIKit, which keeps the two apart.
		/// </summary>
		public void SetBackgroundImage(UIImage image, UIControlState forState) => images[forState] = image;
		public UIImage ImageForState(UIControlState state) => images.TryGetValue(state, out var i) ? i : null;
		internal string Label => Title(UIControlState.Normal) ?? ImageForState(UIControlState.Normal)?.Name ?? "button";
		internal override void Render(Screen s) => s.Touch(Label, Enabled && HasTouchHandlers ? Tap : (Action)null);
	}

	public class UILabel : UIView
	{
		public UILabel() { }
		public UILabel(CGRect frame) : base(frame) { }
		public string Text { get; set; }
		public NSAttributedString AttributedText { get; set; }
		public UIFont Font { get; set; }
		public UIColor TextColor { get; set; }
		public UITextAlignment TextAlignment { get; set; }
		public nint Lines { get; set; } = 1;
		public UILineBreakMode LineBreakMode { get; set; }
		public bool AdjustsFontSizeToFitWidth { get; set; }
		public nfloat MinimumScaleFactor { get; set; }
		public nfloat PreferredMaxLayoutWidth { get; set; }
		public bool Enabled { get; set; } = true;
		internal override void Render(Screen s) { s.Line(Text ?? AttributedText?.Value); base.Render(s); }
	}

	public class NSAttributedString : NSObject
	{
		public NSAttributedString(string str) { Value = str; }
		/// <summary>
		/// The attributes are ignored; only the plain string is kept.
		/// </summary>
		public NSAttributedString(string str, UIStringAttributes attributes) { Value = str; }
		public string Value { get; }
	}

	public class UIStringAttributes : NSObject
	{
		public UIColor ForegroundColor { get; set; }
		public UIFont Font { get; set; }
	}

	public class UIImageView : UIView
	{
		public UIImageView() { }
		public UIImageView(UIImage image) { Image = image; }
		public UIImageView(CGRect frame) : base(frame) { }
		public UIImage Image { get; set; }
	}

	public class UITextField : UIControl
	{
		public UITextField() { }
		public UITextField(CGRect frame) : base(frame) { }
		public string Text { get; set; }
		public string Placeholder { get; set; }
		public bool SecureTextEntry { get; set; }
		public UIFont Font { get; set; }
		public UIColor TextColor { get; set; }
		public UITextAlignment TextAlignment { get; set; }
		public UIKeyboardType KeyboardType { get; set; }
		public UIReturnKeyType ReturnKeyType { get; set; }
		public UITextAutocapitalizationType AutocapitalizationType { get; set; }
		public UITextAutocorrectionType AutocorrectionType { get; set; }
		public UITextBorderStyle BorderStyle { get; set; }
		public UITextFieldViewMode ClearButtonMode { get; set; }
		public UITextFieldCondition ShouldReturn { get; set; }
		/// <summary>Typed text replaces the field's text, then editing ends as if Return was pressed.</summary>
		internal void Type(string text) { Text = text; RaiseEditing(); ShouldReturn?.Invoke(this); }
		internal override void Render(Screen s) => s.Entry((Placeholder ?? "text") + ": " + (SecureTextEntry && !string.IsNullOrEmpty(Text) ? "••••" : Text), Type);
	}

	public delegate bool UITextFieldCondition(UITextField textField);

	public class UITextView : UIView
	{
		public UITextView() { }
		public UITextView(CGRect frame) : base(frame) { }
		public string Text { get; set; }
		public bool Editable { get; set; } = true;
		public UIFont Font { get; set; }
		public UIColor TextColor { get; set; }
		internal override void Render(Screen s) => s.Line(Text);
	}

	public class UISwitch : UIControl
	{
		public UISwitch() { }
		public UISwitch(CGRect frame) : base(frame) { }
		public bool On { get; set; }
		public UIColor OnTintColor { get; set; }
		public void SetState(bool newState, bool animated) => On = newState;
		internal override void Tap() { On = !On; RaiseValueChanged(); }
		internal override void Render(Screen s) => s.Touch("switch: " + (On ? "on" : "off"), Enabled ? Tap : (Action)null);
	}

	public class UISlider : UIControl
	{
		/// <summary>
		/// Setting Value does not clamp it to MinValue..MaxValue, unlike UIKit; only the console
		/// entry clamps.
		/// </summary>
		public float Value { get; set; }
		public float MinValue { get; set; }
		public float MaxValue { get; set; } = 1;
		internal override void Render(Screen s) => s.Entry($"slider {MinValue}..{MaxValue}: {Value}", t => { if (float.TryParse(t, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v)) { Value = Math.Max(MinValue, Math.Min(MaxValue, v)); RaiseValueChanged(); } });
	}

	public class UISegmentedControl : UIControl
	{
		readonly List<string> segments = new List<string>();
		public UISegmentedControl() { }
		public UISegmentedControl(params string[] items) { segments.AddRange(items); }
		public nint SelectedSegment { get; set; } = -1;
		public nint NumberOfSegments => segments.Count;
		public void InsertSegment(string title, nint pos, bool animated) => segments.Insert(Math.Min((int)pos, segments.Count), title);
		public string TitleAt(nint segment) => segments[(int)segment];
		internal override void Render(Screen s)
		{
			for (int i = 0; i < segments.Count; i++)
			{
				var index = i;
				s.Touch((i == SelectedSegment ? "(•) " : "( ) ") + segments[i], () => { SelectedSegment = index; RaiseValueChanged(); });
			}
		}
	}

	public class UIActivityIndicatorView : UIView
	{
		public UIActivityIndicatorView() { }
		public UIActivityIndicatorView(UIActivityIndicatorViewStyle style) { }
		public UIActivityIndicatorView(CGRect frame) : base(frame) { }
		public bool IsAnimating { get; private set; }
		public bool HidesWhenStopped { get; set; }
		public void StartAnimating() => IsAnimating = true;
		public void StopAnimating() => IsAnimating = false;
		internal override void Render(Screen s) { if (IsAnimating) s.Line("(busy)"); }
	}

	public class UIProgressView : UIView
	{
		public UIProgressView() { }
		public UIProgressView(UIProgressViewStyle style) { }
		public float Progress { get; set; }
		public void SetProgress(float progress, bool animated) => Progress = progress;
		internal override void Render(Screen s) => s.Line($"progress: {Progress:P0}");
	}

	public class UIScrollView : UIView
	{
		public UIScrollView() { }
		public UIScrollView(CGRect frame) : base(frame) { }
		public CGSize ContentSize { get; set; }
		public CGPoint ContentOffset { get; set; }
		public UIEdgeInsets ContentInset { get; set; }
		public bool ScrollEnabled { get; set; } = true;
		public bool PagingEnabled { get; set; }
		public bool ShowsVerticalScrollIndicator { get; set; }
		public bool ShowsHorizontalScrollIndicator { get; set; }
		public bool Bounces { get; set; }
	}

	public class UIToolbar : UIView
	{
		public UIToolbar() { }
		public UIToolbar(CGRect frame) : base(frame) { }
		public UIBarButtonItem[] Items { get; set; }
		public UIBarStyle BarStyle { get; set; }
		public UIColor BarTintColor { get; set; }
		public bool Translucent { get; set; }
		public void SetItems(UIBarButtonItem[] items, bool animated) => Items = items;
		internal override void Render(Screen s) { if (Items != null) foreach (var i in Items) i.Render(s); }
	}

	public class UINavigationBar : UIView
	{
		public UIBarStyle BarStyle { get; set; }
		public UIColor BarTintColor { get; set; }
		public bool Translucent { get; set; }
		public UIStringAttributes TitleTextAttributes { get; set; }
		public void SetBackgroundImage(UIImage image, UIBarMetrics metrics) { }
	}

	public class UITabBar : UIView
	{
		public static UITabBar Appearance { get; } = new UITabBar();
		public UIColor BarTintColor { get; set; }
		public UIColor SelectedImageTintColor { get; set; }
		public bool Translucent { get; set; }
	}

	public class UIWindow : UIView
	{
		UIViewController root;
		internal readonly List<UIViewController> Presented = new List<UIViewController>();
		public UIWindow() { }
		public UIWindow(CGRect frame) : base(frame) { }
		public bool IsKeyWindow => UIApplication.SharedApplication?.KeyWindow == this;
		public UIViewController RootViewController
		{
			get => root;
			set
			{
				if (root == value) return;
				if (IsKeyWindow) root?.Disappear();
				root = value;
				if (IsKeyWindow) root?.Appear();
			}
		}
		public void MakeKeyAndVisible()
		{
			UIApplication.SharedApplication.KeyWindow = this;
			root?.Appear();
		}
		public void MakeKeyWindow() => UIApplication.SharedApplication.KeyWindow = this;
	}

	public class UIScreen : NSObject
	{
		public static UIScreen MainScreen { get; } = new UIScreen();
		/// <summary>
		/// Bounds, ApplicationFrame and Scale are fixed values here, whatever the device; UIKit
		/// reports the real screen.
		/// </summary>
		public CGRect Bounds => new CGRect(0, 0, 1024, 768);
		public CGRect ApplicationFrame => new CGRect(0, 20, 1024, 748);
		public nfloat Scale => 2;
	}

	public struct UIEdgeInsets
	{
		public nfloat Top, Left, Bottom, Right;
		public UIEdgeInsets(nfloat top, nfloat left, nfloat bottom, nfloat right) { Top = top; Left = left; Bottom = bottom; Right = right; }
		public static readonly UIEdgeInsets Zero;
		public static bool operator ==(UIEdgeInsets a, UIEdgeInsets b) => a.Top == b.Top && a.Left == b.Left && a.Bottom == b.Bottom && a.Right == b.Right;
		public static bool operator !=(UIEdgeInsets a, UIEdgeInsets b) => !(a == b);
		public override bool Equals(object obj) => obj is UIEdgeInsets i && i == this;
		public override int GetHashCode() => Top.GetHashCode() ^ Left.GetHashCode();
	}

	public class NSLayoutConstraint : NSObject
	{
		public static NSLayoutConstraint Create(NSObject view1, NSLayoutAttribute attribute1, NSLayoutRelation relation, NSObject view2, NSLayoutAttribute attribute2, nfloat multiplier, nfloat constant)
			=> new NSLayoutConstraint { Constant = constant };
		/// <summary>
		/// Both overloads return an empty array without parsing the format; UIKit builds the
		/// constraints and throws on a format it cannot parse.
		/// </summary>
		public static NSLayoutConstraint[] FromVisualFormat(string format, NSLayoutFormatOptions formatOptions, NSDictionary metrics, NSDictionary views) => new NSLayoutConstraint[0];
		public static NSLayoutConstraint[] FromVisualFormat(string format, NSLayoutFormatOptions formatOptions, params object[] viewsAndMetrics) => new NSLayoutConstraint[0];
		public nfloat Constant { get; set; }
		public bool Active { get; set; }
	}

	public class UIGestureRecognizer : NSObject
	{
		protected UIGestureRecognizer() { }
		public bool CancelsTouchesInView { get; set; }
		public bool Enabled { get; set; } = true;
	}

	public class UITapGestureRecognizer : UIGestureRecognizer
	{
		/// <summary>
		/// The action is discarded, so these recognizers never fire, unlike UIKit, which calls it
		/// when the gesture is recognized.
		/// </summary>
		public UITapGestureRecognizer(Action action) { }
		public UITapGestureRecognizer(Action<UITapGestureRecognizer> action) { }
		public nuint NumberOfTapsRequired { get; set; }
	}

	public class UISwipeGestureRecognizer : UIGestureRecognizer
	{
		public UISwipeGestureRecognizer(Action action) { }
		public UISwipeGestureRecognizerDirection Direction { get; set; }
	}

	public class UILongPressGestureRecognizer : UIGestureRecognizer
	{
		public UILongPressGestureRecognizer(Action action) { }
		public UILongPressGestureRecognizer(Action<UILongPressGestureRecognizer> action) { }
	}
}
