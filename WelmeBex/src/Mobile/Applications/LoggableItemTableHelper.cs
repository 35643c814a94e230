/*
 * Builds a picker row for a single loggable item. Its caption shows the current choice, and
 * tapping it pushes a radio list of every item in LoggableItems.All. Choosing a row passes that
 * row's item to the callback given to the constructor. The helper itself keeps no selection state:
 * the RadioGroup inside the returned root tracks it.
 */
using System;
using System.Resources;

using UIKit;
using MonoTouch.Dialog;
using WelmeBex.Utilities;


namespace WelmeBex.Mobile.Applications
{
	using Extensions;

	using WelmeBex.OBD2;
	using WelmeBex.Utilities.VehicleManagement;
	
	using Foundation;
	using WelmeBex.Mobile.Applications.LoggableItems;

	public partial class LoggableItemTableHelper
	{
		private readonly Action<LoggableItem> chosen;

		public LoggableItemTableHelper(Action<LoggableItem> chosen)
		{
			this.chosen = chosen;
		}

		/// <summary>
		/// A row showing the selected item, which pushes the items to choose one from.
		/// </summary>
		public RootElement CreateRoot(string caption, LoggableItem selected)
		{
			var items = LoggableItems.LoggableItems.All;
			var section = new SubviewSection(this);
			foreach (var item in items)
			{
				var element = new LoggableItemRadioElement(item);
				// The element is declared inside the loop, so each handler reports its own row's
				// item rather than the last one added.
				element.OnSelected += (sender, e) => chosen(element.LoggableItem);
				section.Add(element);
			}
			// The initial radio index is the selected item's position in All. When selected is
			// null or not in the list, IndexOf gives -1 and no row starts checked; for example,
			// the third item gives index 2.
			return new LoggableItemRootElement(caption, new RadioGroup(Array.IndexOf(items, selected))) { section };
		}

		private class SubviewSection : Section
		{
			public SubviewSection(LoggableItemTableHelper tableHelper)
			{
				TableHelper = tableHelper;
			}

			public LoggableItemTableHelper TableHelper { get; private set; }
		}
		private class LoggableItemRadioElement : StyledRadioElement
		{
			public LoggableItemRadioElement(LoggableItem item) : base(item.Name)
			{
				LoggableItem = item;
			}

			public LoggableItem LoggableItem { get; private set; }
		}

		private class LoggableItemRootElement : StyledRootElementSubtitle
		{
			public LoggableItem SelectedLoggableItem { set; private get; }
			public bool IsSelectedLoggableItemAvailable { set; private get; }
			
			public LoggableItemRootElement(string caption, Group group) : base(caption, group)
			{
			}
			
		}
		private class VersionAwareSectionWithGroupAndGrouping : VersionAwareSectionWithGroup
		{
			public string GroupingName { get; private set; }
		}
		private class VersionAwareSectionWithGroup : VersionAwareSection
		{
			public RadioGroup Group { get; private set; }
		}
	}
}
