/*
 * Each time the screen appears it reloads the logged items, asks the device for the union of their
 * PIDs with duplicates removed, and subscribes to frame completion, so every completed frame
 * rebuilds the whole section from the device's latest values. Disappearing unsubscribes and
 * releases the PIDs, passing this controller as the request did.
 */
using System.Linq;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.LoggableItems;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.Logs
{
	/// <summary>
	/// The Graphing tab: the logged items' latest values, in the chosen units, as text (no plot is
	/// drawn here), updated on each poll while it shows.
	/// </summary>
	public class GraphView : BaseDialogViewController
	{
		private LoggableItem[] items = new LoggableItem[0];

		public GraphView()
		{
			Title = "Graphing";
		}

		public override void ViewDidAppear(bool animated)
		{
			base.ViewDidAppear(animated);
			items = CSVLogRecorder.LoggedItems();
			OBD2Device.Current.RequirePIDs(this, items.SelectMany(i => i.RequiredPIDs).Distinct().ToArray());
			OBD2Device.Current.PIDFrameCompleted += frameCompleted;
			show();
		}

		public override void ViewWillDisappear(bool animated)
		{
			base.ViewWillDisappear(animated);
			OBD2Device.Current.PIDFrameCompleted -= frameCompleted;
			OBD2Device.Current.ReleasePIDs(this);
		}

		private void frameCompleted(object sender, PIDFrameCompletedEventArgs e)
		{
			show();
		}

		private void show()
		{
			var section = new Section("Logged Items", items.Length == 0 ? "No items are chosen for logging." : null);
			foreach (var item in items)
			{
				var value = item.GetValue(OBD2Device.Current.LatestValue);
				string unit = null;
				// An item without a value shows "-", so the 0 here is never displayed; a converted
				// 3.14159 formats as "3.14" followed by the unit the conversion returns.
				var shown = value == null ? 0 : UnitConversion.Convert(value.Value, item.Unit, UnitsPreferencesHandlers.UnitSystem, out unit);
				section.Add(new StyledStringElement(item.Name, value == null ? "-" : shown.ToString("0.##") + " " + unit));
			}
			Root = new RootElement(Title) { section };
		}
	}
}
