using System.Resources;

using UIKit;
using MonoTouch.Dialog;
using WelmeBex.Utilities;

using Foundation;


namespace WelmeBex.Mobile.Applications
{
	public partial class MultipleLoggableItemTableHelper
	{
		/// <summary>
		/// Section that keeps the helper for multiple selection it was built for.
		/// </summary>
		private class SubviewSection : Section
		{
			public SubviewSection(MultipleLoggableItemSubviewTableHelper tableHelper)
			{
				TableHelper = tableHelper;
			}
			public MultipleLoggableItemSubviewTableHelper TableHelper { get; private set; }
		}
		/// <summary>
		/// Switch row tied to one loggable item; several may be on at once.
		/// </summary>
		private class LoggableItemBooleanElement : StyledBooleanElement
		{
			public LoggableItem LoggableItem { get; private set; }
		}

		/// <summary>
		/// Section carrying the grouping name its items are listed under.
		/// </summary>
		private class VersionAwareSectionWithGrouping : VersionAwareSection
		{
			public string GroupingName { get; private set; }
		}
	}
}
