/*
 * Builds a list with one switch per loggable item, with the items in selected switched on. Every
 * switch change recomputes the full set of items that are on and passes it to the callback. The
 * callback always receives the complete current selection, not just the change.
 */
using System;
using System.Linq;
using System.Resources;

using UIKit;
using MonoTouch.Dialog;
using WelmeBex.Utilities;

using Foundation;


namespace WelmeBex.Mobile.Applications
{
	using WelmeBex.Mobile.Applications.LoggableItems;

	public partial class MultipleLoggableItemTableHelper
	{
		private readonly Action<LoggableItem[]> chosen;

		public MultipleLoggableItemTableHelper(Action<LoggableItem[]> chosen)
		{
			this.chosen = chosen;
		}

		/// <summary>
		/// The items with a switch each, the chosen ones on; each change passes on the items that are on.
		/// </summary>
		public RootElement CreateRoot(string caption, LoggableItem[] selected)
		{
			var section = new SubviewSection(this);
			foreach (var item in LoggableItems.LoggableItems.All)
			{
				// selected must not be null, because Contains is called on it for every item.
				var element = new LoggableItemBooleanElement(item, selected.Contains(item));
				// The selection is read again from the section, in display order. For example,
				// switching on the fourth item while the first is on passes those two items.
				element.ValueChanged += (sender, e) => chosen(section.Elements.OfType<LoggableItemBooleanElement>().Where(b => b.Value).Select(b => b.LoggableItem).ToArray());
				section.Add(element);
			}
			return new RootElement(caption) { section };
		}

		private class SubviewSection : Section
		{
			public SubviewSection(MultipleLoggableItemTableHelper tableHelper)
			{
				TableHelper = tableHelper;
			}
			public MultipleLoggableItemTableHelper TableHelper { get; private set; }
		}
		private class LoggableItemBooleanElement : StyledBooleanElement
		{
			public LoggableItemBooleanElement(LoggableItem item, bool value)
			{
				LoggableItem = item;
				Caption = item.Name;
				SetOptionValue(value);
			}

			public LoggableItem LoggableItem { get; private set; }
		}

		private class VersionAwareSectionWithGrouping : VersionAwareSection
		{
			public string GroupingName { get; private set; }
		}
	}
}
