using System;
using CoreGraphics;
using Foundation;
using MonoTouch.Dialog;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public enum Decoration { None, Shadow }

	/// <summary>
	/// An element whose cell can be drawn with or without decoration.
	/// </summary>
	public interface ICustomDecoratable
	{
		Decoration Decoration { set; }
	}

	/// <summary>
	/// A row with a bundle image beside its caption; selecting it raises Clicked.
	/// </summary>
	public class StyledImageStringElement : StyledStringElement, ICustomDecoratable
	{
		public StyledImageStringElement() : this(null, null, null, 0) { }

		public StyledImageStringElement(string caption, UIImage image, Action tapped, int size) : base(caption, tapped, image)
		{
			ImageFilePath = image?.Name;
			if (size > 0) OverridingImageSize = new CGSize(size, size);
			ImageView = new UIImageView(image);
			DefaultBackgroundColor = UIColor.Clear;
			Selected += (sender, e) => Clicked?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler Clicked;
		public UIColor DefaultBackgroundColor { get; set; }
		public UIImageView ImageView { get; private set; }
		public string ImageFilePath { get; set; }
		public CGSize? OverridingImageSize { get; set; }
		public Func<UIEdgeInsets> ImagePositionAdjustment { get; set; }
		public bool PreviewMode { get; set; }
		public Decoration Decoration { private get; set; }

		/// <summary>
		/// A highlighted row shows another picture than its bundle image.
		/// </summary>
		public override string Summary() => ImageView.Image != null && ImageView.Image.Name != ImageFilePath ? "(active)" : "";
	}

	/// <summary>
	/// A row that can carry an item, an accessory view and the action that deletes its files.
	/// </summary>
	public class CellStyledStringElement : StyledStringElement
	{
		public CellStyledStringElement() : base((string)null) { }
		public CellStyledStringElement(string caption) : base(caption) { }
		public UIView AccessoryView { get; set; }
		public string ImageName { get; set; }
		public object Item { get; set; }
		public Action DeleteFiles { get; set; }

		public bool CanDelete => DeleteFiles != null;

		public bool Delete()
		{
			if (DeleteFiles == null) return false;
			DeleteFiles();
			return true;
		}
	}

	/// <summary>
	/// A radio row with accessory descriptors that can carry the action that deletes its files.
	/// </summary>
	public class StyledRadioElement : RadioElement
	{
		public StyledRadioElement() { }
		public StyledRadioElement(string caption) : base(caption) { }
		public System.Collections.Generic.List<UITableViewCellAccessory> Descriptors { get; set; }
		public Action DeleteFiles { get; set; }

		public bool CanDelete => DeleteFiles != null;

		public bool Delete()
		{
			if (DeleteFiles == null) return false;
			DeleteFiles();
			return true;
		}
	}

	/// <summary>
	/// A switch row whose option can be set without raising its change, and hidden.
	/// </summary>
	public class StyledBooleanElement : BooleanElement
	{
		public StyledBooleanElement() { }
		public void SetOptionValue(bool value) => Value = value;
		public bool Hidden { set => Visible = !value; }
	}

	/// <summary>
	/// A button row with an image; eventAction runs when it is tapped.
	/// </summary>
	public class StyledButtonStringElement : StyledStringElement
	{
		public StyledButtonStringElement(string caption, UIImage image, EventHandler eventAction) : base(caption, null, image)
		{
			Tapped += () => eventAction?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A row with a caption and a value, in the given text colour; Tapped runs when it is tapped.
	/// </summary>
	public class StyledAppearanceElement : StyledStringElement
	{
		public StyledAppearanceElement(UITableViewCellStyle style, string caption, string value, UITableViewCellAccessory accessory, UIColor textColor = null) : base(caption, value)
		{
			Accessory = accessory;
			TextColor = textColor;
			base.Tapped += () => Tapped?.Invoke(this, EventArgs.Empty);
		}

		public StyledAppearanceElement(UITableViewCellStyle style, string caption, StyledAppearanceTextAttributes attributes) : this(style, caption, null, UITableViewCellAccessory.None, attributes.TextColor)
		{
			TextAlignment = attributes.Alignment;
		}

		public new EventHandler Tapped { get; set; }
	}

	public class StyledAppearanceTextAttributes
	{
		public StyledAppearanceTextAttributes(UIColor textColor, UIFont font, UITextAlignment alignment)
		{
			TextColor = textColor;
			Font = font;
			Alignment = alignment;
		}

		public UIColor TextColor { get; private set; }
		public UIFont Font { get; private set; }
		public UITextAlignment Alignment { get; private set; }
	}

	/// <summary>
	/// A button row; the handler runs when it is tapped.
	/// </summary>
	public class UIButtonBackgroundColorStringElement : StyledStringElement
	{
		public UIButtonBackgroundColorStringElement(string caption, EventHandler tapped) : base(caption)
		{
			Tapped += () => tapped(this, EventArgs.Empty);
		}

		public UIButtonBackgroundColorStringElement(string caption, Action tapped, UIColor textColor, bool a, bool b) : base(caption, tapped)
		{
			LabelTextColor = textColor;
		}

		public UIColor LabelTextColor { get; set; }
	}

	public static class CommonUIColors
	{
		public static UIColor DefaultTextColor => UIColor.Black;
	}

	public class StyledEntryElement : EntryElement { }

	public class TimeEntryElement : EntryElement { }

	public class TimeSpanDialogElement : EntryElement { }

	/// <summary>
	/// A root row that shows its selection under its caption.
	/// </summary>
	public class StyledRootElementSubtitle : RootElement
	{
		public StyledRootElementSubtitle(string caption, Group group) : base(caption, group) { }
	}

	/// <summary>
	/// A row with a caption and a value; the action runs when it is tapped.
	/// </summary>
	public class StyledAppearanceStringElement : StyledStringElement
	{
		public StyledAppearanceStringElement(string caption, Action tapped = null) : base(caption, tapped) { }
	}
}
