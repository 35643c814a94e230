// Stand-in for UIKit's enumerations.
using System;

namespace UIKit
{
	public enum UIControlState : ulong { Normal = 0, Highlighted = 1, Disabled = 2, Selected = 4, Focused = 8 }
	/// <summary>
	/// Only five events are named; each keeps UIKit's bit, e.g. TouchUpInside is 1&lt;&lt;6 = 64
	/// and EditingDidEnd 1&lt;&lt;18 = 262144, so values combine as UIKit's do.
	/// </summary>
	[Flags] public enum UIControlEvent : ulong { TouchDown = 1, TouchUpInside = 64, ValueChanged = 4096, EditingChanged = 131072, EditingDidEnd = 262144 }
	public enum UIControlContentHorizontalAlignment : long { Center, Left, Right, Fill }
	public enum UIControlContentVerticalAlignment : long { Center, Top, Bottom, Fill }
	public enum UIButtonType : long { Custom, RoundedRect, DetailDisclosure, InfoLight, InfoDark, ContactAdd, System = RoundedRect }
	public enum UITextAlignment : long { Left, Center, Right, Justified, Natural }
	public enum UILineBreakMode : long { WordWrap, CharacterWrap, Clip, HeadTruncation, TailTruncation, MiddleTruncation }
	/// <summary>
	/// The corner modes TopLeft, TopRight, BottomLeft and BottomRight, which UIKit has after Right,
	/// are not defined here.
	/// </summary>
	public enum UIViewContentMode : long { ScaleToFill, ScaleAspectFit, ScaleAspectFill, Redraw, Center, Top, Bottom, Left, Right }
	[Flags] public enum UIViewAutoresizing : ulong { None = 0, FlexibleLeftMargin = 1, FlexibleWidth = 2, FlexibleRightMargin = 4, FlexibleTopMargin = 8, FlexibleHeight = 16, FlexibleBottomMargin = 32, FlexibleMargins = 45, FlexibleDimensions = 18, All = 63 }
	[Flags] public enum UIViewAnimationOptions : ulong { None = 0, CurveEaseInOut = 0, AllowUserInteraction = 2, BeginFromCurrentState = 4, CurveEaseIn = 65536, CurveEaseOut = 131072, CurveLinear = 196608 }
	public enum UIBarButtonSystemItem : long { Done, Cancel, Edit, Save, Add, FlexibleSpace, FixedSpace, Compose, Reply, Action, Organize, Bookmarks, Search, Refresh, Stop, Camera, Trash, Play, Pause, Rewind, FastForward, Undo, Redo }
	public enum UIBarButtonItemStyle : long { Plain, Bordered, Done }
	public enum UIBarStyle : long { Default, Black, BlackTranslucent = 2 }
	public enum UIBarMetrics : long { Default, Compact }
	public enum UITabBarSystemItem : long { More, Favorites, Featured, TopRated, Recents, Contacts, History, Bookmarks, Search, Downloads, MostRecent, MostViewed }
	public enum UITableViewStyle : long { Plain, Grouped }
	public enum UITableViewCellStyle : long { Default, Value1, Value2, Subtitle }
	public enum UITableViewCellAccessory : long { None, DisclosureIndicator, DetailDisclosureButton, Checkmark, DetailButton }
	public enum UITableViewCellSelectionStyle : long { None, Blue, Gray, Default }
	public enum UITableViewCellSeparatorStyle : long { None, SingleLine, SingleLineEtched }
	public enum UITableViewCellEditingStyle : long { None, Delete, Insert }
	public enum UITableViewRowAnimation : long { Fade, Right, Left, Top, Bottom, None, Middle, Automatic = 100 }
	public enum UITableViewScrollPosition : long { None, Top, Middle, Bottom }
	public enum UIModalPresentationStyle : long { FullScreen = 0, PageSheet, FormSheet, CurrentContext, Custom, OverFullScreen, OverCurrentContext, Popover, None = -1 }
	public enum UIModalTransitionStyle : long { CoverVertical = 0, FlipHorizontal, CrossDissolve, PartialCurl }
	public enum UIInterfaceOrientation : long { Unknown, Portrait, PortraitUpsideDown, LandscapeRight, LandscapeLeft }
	[Flags] public enum UIInterfaceOrientationMask : ulong { Portrait = 2, LandscapeLeft = 16, LandscapeRight = 8, PortraitUpsideDown = 4, Landscape = 24, All = 30, AllButUpsideDown = 26 }
	public enum UIDeviceOrientation : long { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum UIUserInterfaceIdiom : long { Unspecified = -1, Phone, Pad }
	public enum UIUserInterfaceLayoutDirection : long { LeftToRight, RightToLeft }
	public enum UIStatusBarStyle : long { Default, LightContent, BlackOpaque = 2 }
	public enum UIApplicationState : long { Active, Inactive, Background }
	public enum UIAlertActionStyle : long { Default, Cancel, Destructive }
	public enum UIAlertControllerStyle : long { ActionSheet, Alert }
	public enum UIAlertViewStyle : long { Default, SecureTextInput, PlainTextInput, LoginAndPasswordInput }
	public enum UIKeyboardType : long { Default, ASCIICapable, NumbersAndPunctuation, Url, NumberPad, PhonePad, NamePhonePad, EmailAddress, DecimalPad }
	public enum UIReturnKeyType : long { Default, Go, Google, Join, Next, Route, Search, Send, Yahoo, Done }
	public enum UITextAutocapitalizationType : long { None, Words, Sentences, AllCharacters }
	public enum UITextAutocorrectionType : long { Default, No, Yes }
	public enum UITextBorderStyle : long { None, Line, Bezel, RoundedRect }
	public enum UITextFieldViewMode : long { Never, WhileEditing, UnlessEditing, Always }
	public enum UISwipeGestureRecognizerDirection : ulong { Right = 1, Left = 2, Up = 4, Down = 8 }
	public enum UIActivityIndicatorViewStyle : long { WhiteLarge, White, Gray }
	public enum UIProgressViewStyle : long { Default, Bar }
	[Flags] public enum UIRectEdge : ulong { None = 0, Top = 1, Left = 2, Bottom = 4, Right = 8, All = 15 }
	public enum UISplitViewControllerDisplayMode : long { Automatic, PrimaryHidden, AllVisible, PrimaryOverlay }
	[Flags] public enum UIPopoverArrowDirection : ulong { Up = 1, Down = 2, Left = 4, Right = 8, Any = 15, Unknown = ulong.MaxValue }
	public enum NSLayoutAttribute : long { NoAttribute, Left, Right, Top, Bottom, Leading, Trailing, Width, Height, CenterX, CenterY, Baseline }
	public enum NSLayoutRelation : long { LessThanOrEqual = -1, Equal, GreaterThanOrEqual }
	/// <summary>
	/// Only None is defined; UIKit's options also set alignment and direction, which cannot be
	/// named against this stub.
	/// </summary>
	[Flags] public enum NSLayoutFormatOptions : ulong { None = 0 }
}
