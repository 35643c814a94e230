using System;
using System.Linq;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Gauges.Designer;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The dashboard: the smoothing of its gauges, then one section per page with a row per gauge
	/// (name, value, unit) and the page's removal. While it is shown the gauges are built, the
	/// pages' PIDs are polled, and each frame of values moves the gauges.
	/// </summary>
	public class Gauge_Dashboard_View : BaseDialogViewController
	{
		private readonly PlatformContext context = new PlatformContext();

		private DashboardManager manager;

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			manager = App.Instance.DashboardManager;
			manager.CreateDefaultDashboards();
			Root = new DashboardRoot(this);
		}

		private void shown(bool shown)
		{
			var device = OBD2Device.Current;
			if (!shown)
			{
				device.PIDFrameCompleted -= frameCompleted;
				foreach (var page in manager.Pages)
					device.ReleasePIDs(page);
				manager.DeflateAllPages();
				return;
			}
			var smoothing = Preferences.GetEnumPreference(AppPreferences.Dashboard_GaugeSmoothing, DashboardGaugeSmoothing.None);
			Root.Clear();
			Root.Add(new Section { GaugeDesigner.Choice(Strings.Smoothing, smoothing, value => Preferences.SetEnumPreference(AppPreferences.Dashboard_GaugeSmoothing, value)) });
			foreach (var page in manager.Pages)
			{
				page.Inflate(context);
				page.DashboardGaugesSmoothing = smoothing;
				device.RequirePIDs(page, page.RequiredPIDs);
				var section = new Section(Strings.DashboardPage(Root.Count));
				section.AddAll(page.DashboardItems.Select(item => new GaugeDesigner(page, item)));
				section.Add(new StyledStringElement(Strings.RemovePage, () =>
				{
					device.ReleasePIDs(page);
					manager.RemoveDashboardPage(page);
					Root.Remove(section);
				}));
				Root.Add(section);
			}
			device.PIDFrameCompleted += frameCompleted;
			frameCompleted(device, null);
		}

		/// <summary>
		/// Each gauge takes its item's value from the latest values of the PIDs.
		/// </summary>
		private void frameCompleted(object sender, PIDFrameCompletedEventArgs e)
		{
			foreach (var item in manager.Pages.SelectMany(page => page.DashboardItems))
			{
				var value = item.LoggableItem.GetValue(OBD2Device.Current.LatestValue);
				if (value != null)
					item.SetValue(value.Value);
				item.DoDrawingActivities();
			}
		}

		private class DashboardRoot : RootElement, IShownRoot
		{
			private readonly Gauge_Dashboard_View view;

			public DashboardRoot(Gauge_Dashboard_View view) : base(Strings.Dashboard)
			{
				this.view = view;
			}

			public void Shown(bool shown)
			{
				view.shown(shown);
			}
		}
	}
}
