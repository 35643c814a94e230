// Stand-in for MonoTouch.Dialog, written from how the project uses it: roots, sections and elements shown as rows of the console screen; a tap selects an element the way the library does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;

namespace MonoTouch.Dialog
{
	public class Element : IDisposable
	{
		public string Caption;
		public Element Parent;
		public Element() { }
		public Element(string caption) { Caption = caption; }

		/// <summary>A hidden element is not shown.</summary>
		public bool Visible { get; set; } = true;

		public NSIndexPath IndexPath
		{
			get
			{
				if (!(Parent is Section section) || !(section.Parent is RootElement root)) return null;
				return NSIndexPath.FromRowSection(section.Elements.IndexOf(this), root.Sections.IndexOf(section));
			}
		}

		public RootElement GetImmediateRootElement()
		{
			for (var e = Parent; e != null; e = e.Parent) if (e is RootElement r) return r;
			return null;
		}

		public UITableView GetContainerTableView() => (GetImmediateRootElement() as RootElement)?.Controller?.TableView;

		public virtual string Summary() => "";
		public virtual UITableViewCell GetCell(UITableView tv) => new UITableViewCell(UITableViewCellStyle.Default, "xx") { TextLabel = { Text = Caption } };
		public virtual void Selected(DialogViewController dvc, UITableView tableView, NSIndexPath path) { }
		public virtual bool Matches(string text) => Caption?.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;

		public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
		protected virtual void Dispose(bool disposing) { }

		/// <summary>What the row shows after its caption.</summary>
		internal virtual string Shown => Summary();

		internal virtual void Render(Screen s, DialogViewController dvc)
		{
			var value = Shown;
			var label = string.IsNullOrEmpty(value) ? (Caption ?? "") : (Caption ?? "") + ": " + value;
			s.Touch(label, () => Selected(dvc, dvc.TableView, IndexPath), dvc.TableSource.Deletion(dvc.TableView, IndexPath));
		}
	}

	public class StringElement : Element
	{
		public string Value;
		public UITextAlignment Alignment = UITextAlignment.Left;
		public StringElement(string caption) : base(caption) { }
		public StringElement(string caption, string value) : base(caption) { Value = value; }
		public StringElement(string caption, Action tapped) : base(caption) { Tapped += tapped; }
		protected StringElement() { }
		public event Action Tapped;
		public override string Summary() => Value;
		public override void Selected(DialogViewController dvc, UITableView tableView, NSIndexPath indexPath)
		{
			Tapped?.Invoke();
			RaiseSelected();
		}
		internal virtual void RaiseSelected() { }
	}

	public class StyledStringElement : StringElement
	{
		public UIFont Font;
		public UIFont SubtitleFont;
		public UIColor TextColor;
		public UIColor DetailColor;
		public UITableViewCellAccessory Accessory = UITableViewCellAccessory.None;
		public UILineBreakMode LineBreakMode = UILineBreakMode.WordWrap;
		public int Lines = 0;
		public StyledStringElement(string caption) : base(caption) { }
		public StyledStringElement(string caption, Action tapped) : base(caption, tapped) { }
		public StyledStringElement(string caption, Action tapped, UIImage image) : base(caption, tapped) { Image = image; }
		public StyledStringElement(string caption, string value) : base(caption, value) { }
		/// <summary>
		/// The cell style is ignored in this stub; MonoTouch.Dialog uses it for the row's cell.
		/// </summary>
		public StyledStringElement(string caption, string value, UITableViewCellStyle style) : base(caption, value) { }
		public StyledStringElement(string caption, string value, UIColor textColor) : base(caption, value) { TextColor = textColor; }
		protected StyledStringElement() { }
		public UIColor BackgroundColor { get; set; }
		public UIImage Image { get; set; }
		public NSUrl ImageUri { get; set; }
		public UITextAlignment TextAlignment { get; set; }
		public int FontSize { get; set; }
		/// <summary>Raised when the row is selected.</summary>
		public new event EventHandler Selected;
		internal override void RaiseSelected() => Selected?.Invoke(this, EventArgs.Empty);
	}

	public class MultilineElement : StringElement
	{
		public MultilineElement(string caption) : base(caption) { }
		public MultilineElement(string caption, string value) : base(caption, value) { }
		public MultilineElement(string caption, Action tapped) : base(caption, tapped) { }
	}

	public class StyledMultilineElement : StyledStringElement
	{
		public StyledMultilineElement() { }
		public StyledMultilineElement(string caption) : base(caption) { }
		public StyledMultilineElement(string caption, string value) : base(caption, value) { }
		public StyledMultilineElement(string caption, Action tapped) : base(caption, tapped) { }
		public UIColor MultilineColor { get; set; }
	}

	public abstract class BoolElement : Element
	{
		bool val;
		protected BoolElement() { }
		protected BoolElement(string caption, bool value) : base(caption) { val = value; }
		public virtual bool Value
		{
			get => val;
			set { var changed = val != value; val = value; if (changed) ValueChanged?.Invoke(this, EventArgs.Empty); }
		}
		public event EventHandler ValueChanged;
		public override string Summary() => val ? "on" : "off";
		public override void Selected(DialogViewController dvc, UITableView tableView, NSIndexPath path) => Value = !Value;
	}

	public class BooleanElement : BoolElement
	{
		public BooleanElement() { }
		public BooleanElement(string caption, bool value) : base(caption, value) { }
		public BooleanElement(string caption, bool value, string key) : base(caption, value) { }
	}

	public class Group
	{
		public string Key;
		public Group(string key) { Key = key; }
	}

	public class RadioGroup : Group
	{
		public RadioGroup(int selected) : base(null) { Selected = selected; }
		public RadioGroup(string key, int selected) : base(key) { Selected = selected; }
		public virtual int Selected { get; set; }
	}

	public class RadioElement : StringElement
	{
		public string Group;
		internal int RadioIdx;
		public RadioElement() { }
		public RadioElement(string caption) : base(caption) { }
		public RadioElement(string caption, string group) : base(caption) { Group = group; }
		public event EventHandler OnSelected;

		RadioGroup RootGroup => GetImmediateRootElement()?.Group as RadioGroup;

		/// <summary>The index of this element among the radio elements of its root.</summary>
		internal int Index => GetImmediateRootElement()?.Radios.IndexOf(this) ?? -1;

		public override string Summary() => RootGroup != null && RootGroup.Selected == Index ? "(selected)" : "";
		public virtual void SetAccessory(UITableViewCell cell, bool isChecked) => cell.Accessory = isChecked ? UITableViewCellAccessory.Checkmark : UITableViewCellAccessory.None;

		public override void Selected(DialogViewController dvc, UITableView tableView, NSIndexPath indexPath)
		{
			var root = GetImmediateRootElement();
			if (root?.Group is RadioGroup group) group.Selected = Index;
			SetAccessory(new UITableViewCell(), true);
			OnSelected?.Invoke(this, EventArgs.Empty);
			base.Selected(dvc, tableView, indexPath);
			if (root != null && root.PopOnRadioSelection && dvc?.NavigationController?.TopViewController == dvc && dvc.NavigationController.ViewControllers.Length > 1)
				dvc.DeactivateController(true);
		}
	}

	public class EntryElement : Element
	{
		public string Value;
		public string Placeholder;
		public bool IsPassword;
		public EntryElement() { }
		public EntryElement(string caption, string placeholder, string value) : base(caption) { Placeholder = placeholder; Value = value; }
		public EntryElement(string caption, string placeholder, string value, bool isPassword) : this(caption, placeholder, value) { IsPassword = isPassword; }
		public UIKeyboardType KeyboardType { get; set; }
		public UIReturnKeyType? ReturnKeyType { get; set; }
		public UITextAutocapitalizationType AutocapitalizationType { get; set; }
		public UITextAutocorrectionType AutocorrectionType { get; set; }
		public UITextAlignment TextAlignment { get; set; }
		public event EventHandler Changed;
		public event EventHandler EntryStarted;
		public event EventHandler EntryEnded;
		public Func<UITextField, bool> ShouldReturn;
		/// <summary>
		/// Does nothing in this stub, where Type sets Value directly; MonoTouch.Dialog copies the
		/// text field's current text into Value here.
		/// </summary>
		public void FetchValue() { }
		public override string Summary() => IsPassword && !string.IsNullOrEmpty(Value) ? "••••" : Value;
		/// <summary>Typed text replaces the value, then editing ends as if Return was pressed.</summary>
		internal virtual void Type(string text)
		{
			EntryStarted?.Invoke(this, EventArgs.Empty);
			Value = text;
			Changed?.Invoke(this, EventArgs.Empty);
			ShouldReturn?.Invoke(new UITextField { Text = text });
			EntryEnded?.Invoke(this, EventArgs.Empty);
		}
		internal override void Render(Screen s, DialogViewController dvc) => s.Entry((Caption ?? "") + ": " + (Shown ?? "") + (string.IsNullOrEmpty(Value) && Placeholder != null ? "(" + Placeholder + ")" : ""), Type);
	}

	public class Section : Element, IEnumerable
	{
		public List<Element> Elements = new List<Element>();
		public Section() { }
		public Section(string caption) : base(caption) { }
		public Section(string caption, string footer) : base(caption) { Footer = footer; }
		public Section(UIView header) { HeaderView = header; }
		public string Header { get => Caption; set => Caption = value; }
		public string Footer { get; set; }
		public UIView HeaderView { get; set; }
		public UIView FooterView { get; set; }
		public int Count => Elements.Count;
		public Element this[int idx] => Elements[idx];
		public void Add(Element element) { if (element == null) return; element.Parent = this; Elements.Add(element); }
		/// <summary>
		/// Drops the view in this stub; MonoTouch.Dialog adds it to the section as an element that
		/// shows the view.
		/// </summary>
		public void Add(UIView view) { }
		public void AddAll(IEnumerable<Element> elements) { foreach (var e in elements) Add(e); }
		public void Insert(int idx, params Element[] newElements) => Insert(idx, UITableViewRowAnimation.None, newElements);
		/// <summary>
		/// The animation is ignored here and only the list changes; MonoTouch.Dialog also inserts
		/// the rows, animated, into a table that is showing.
		/// </summary>
		public void Insert(int idx, UITableViewRowAnimation anim, params Element[] newElements)
		{
			foreach (var e in newElements) e.Parent = this;
			Elements.InsertRange(Math.Max(0, Math.Min(idx, Elements.Count)), newElements);
		}
		public void Remove(Element e) { if (Elements.Remove(e)) e.Parent = null; }
		public void Remove(int idx) => RemoveRange(idx, 1);
		public void RemoveRange(int start, int count) { foreach (var e in Elements.Skip(start).Take(count)) e.Parent = null; Elements.RemoveRange(start, count); }
		public void Clear() { foreach (var e in Elements) e.Parent = null; Elements.Clear(); }
		public IEnumerator GetEnumerator() => Elements.GetEnumerator();

		internal override void Render(Screen s, DialogViewController dvc)
		{
			s.Line(Caption);
			HeaderView?.Render(s);
			s.Nest(() =>
			{
				foreach (var e in Elements.ToArray())
					if (e.Visible) e.Render(s, dvc);
			});
			s.Line(Footer);
		}
	}

	public class RootElement : Element, IEnumerable<Section>
	{
		public List<Section> Sections { get; } = new List<Section>();
		Group group;
		readonly Func<RootElement, UIViewController> createOnSelected;
		public RootElement(string caption) : base(caption) { }
		public RootElement(string caption, Group group) : base(caption) { this.group = group; }
		public RootElement(string caption, Func<RootElement, UIViewController> createOnSelected) : base(caption) { this.createOnSelected = createOnSelected; }
		public Group Group { get => group; set => group = value; }
		public bool UnevenRows { get; set; }
		public bool PopOnRadioSelection { get; set; } = true;
		public UITableViewCellStyle CellStyle { get; set; }
		internal DialogViewController Controller;

		public int Count => Sections.Count;
		public Section this[int idx] => Sections[idx];
		public int RadioSelected { get => (group as RadioGroup)?.Selected ?? -1; set { if (group is RadioGroup g) g.Selected = value; } }
		internal List<RadioElement> Radios => Sections.SelectMany(sec => sec.Elements.OfType<RadioElement>()).ToList();

		public void Add(Section section) { if (section == null) return; section.Parent = this; Sections.Add(section); }
		public void Add(IEnumerable<Section> sections) { foreach (var s in sections) Add(s); }
		public void Insert(int idx, params Section[] newSections) => Insert(idx, UITableViewRowAnimation.None, newSections);
		/// <summary>
		/// As with Section.Insert, the animation is ignored here; MonoTouch.Dialog also inserts the
		/// sections into a table that is showing.
		/// </summary>
		public void Insert(int idx, UITableViewRowAnimation anim, params Section[] newSections)
		{
			foreach (var s in newSections) s.Parent = this;
			Sections.InsertRange(Math.Max(0, Math.Min(idx, Sections.Count)), newSections);
		}
		public void RemoveAt(int idx) { Sections[idx].Parent = null; Sections.RemoveAt(idx); }
		public void Remove(Section s) { if (Sections.Remove(s)) s.Parent = null; }
		public void Clear() { foreach (var s in Sections) s.Parent = null; Sections.Clear(); }
		/// <summary>
		/// Both Reload overloads do nothing in this stub; MonoTouch.Dialog reloads the element's
		/// row, or the section's rows, in the showing table with the given animation.
		/// </summary>
		public void Reload(Element element, UITableViewRowAnimation animation) { }
		public void Reload(Section section, UITableViewRowAnimation animation) { }
		public void ForEach(Action<Section> action) => Sections.ToList().ForEach(action);
		public IEnumerator<Section> GetEnumerator() => Sections.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => Sections.GetEnumerator();

		public override string Summary()
		{
			if (group is RadioGroup g)
			{
				var radios = Radios;
				return g.Selected >= 0 && g.Selected < radios.Count ? radios[g.Selected].Caption : "";
			}
			return ">";
		}

		/// <summary>A root pushes its own dialog.</summary>
		public virtual UIViewController MakeViewController() => createOnSelected?.Invoke(this) ?? new DialogViewController(this, true);

		public override void Selected(DialogViewController dvc, UITableView tableView, NSIndexPath path) => dvc.ActivateController(MakeViewController());
	}
}
