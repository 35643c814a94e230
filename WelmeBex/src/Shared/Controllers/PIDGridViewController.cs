/*
 * Shows one table row for each PID the current device supports and keeps per-PID statistics of the
 * values received. ViewWillAppear subscribes to completed frames and requires all PIDs under this
 * controller; ViewWillDisappear undoes both, so the two must stay paired. Each frame folds its
 * values into the statistics and reloads the table, and the nested source reads the latest values
 * from the device as cells are drawn.
 */
using System;
using System.Collections.Generic;
using Foundation;
using UIKit;
using WelmeBex.Mobile.Applications;
using WelmeBex.OBD2;
using WelmeBex.Utilities;

namespace WelmeBex.Shared.Controllers
{
	/// <summary>
	/// The PID grid: one cell a supported PID with its live value and the lowest, mean and highest
	/// value read while the grid is shown.
	/// </summary>
	public class PIDGridViewController : UITableViewController
	{
		/// <summary>
		/// An entry is created the first time a frame carries that PID and is never removed here,
		/// so statistics also count values from earlier appearances.
		/// </summary>
		private readonly Dictionary<PID, PIDStatistics> statistics = new Dictionary<PID, PIDStatistics>();

		public PIDGridViewController()
		{
			Title = "PID Grid";
		}

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			PIDGridViewCell.RegisterCell(TableView);
			TableView.Source = new Source(this);
		}

		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);
			OBD2Device.Current.PIDFrameCompleted += frameCompleted;
			OBD2Device.Current.RequirePIDs(this, PIDs.All);
		}

		public override void ViewWillDisappear(bool animated)
		{
			base.ViewWillDisappear(animated);
			OBD2Device.Current.PIDFrameCompleted -= frameCompleted;
			OBD2Device.Current.ReleasePIDs(this);
		}

		private void frameCompleted(object sender, PIDFrameCompletedEventArgs e)
		{
			foreach (var item in e.PIDDataItems)
			{
				if (!statistics.ContainsKey(item.PID)) statistics[item.PID] = new PIDStatistics();
				statistics[item.PID].Add(item.Value);
			}
			TableView.ReloadData();
		}

		private class Source : UITableViewSource
		{
			private readonly PIDGridViewController grid;

			public Source(PIDGridViewController grid)
			{
				this.grid = grid;
			}

			/// <summary>
			/// Row count and order follow SupportedPIDs, so an empty list gives an empty grid.
			/// </summary>
			public override nint RowsInSection(UITableView tableview, nint section) => OBD2Device.Current.SupportedPIDs.Length;

			/// <summary>
			/// Returning null hides the header, so the hint shows only while disconnected.
			/// </summary>
			public override string TitleForHeader(UITableView tableView, nint section) => OBD2Device.Current.State == ConnectionStatus.Connected ? null : "Connect to a vehicle to see live values";

			public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath)
			{
				// A new cell is made when dequeuing gives none or a cell of another type.
				var cell = tableView.DequeueReusableCell(PIDGridViewCell.Key) as PIDGridViewCell ?? new PIDGridViewCell(IntPtr.Zero);
				var pid = OBD2Device.Current.SupportedPIDs[indexPath.Row];
				var value = OBD2Device.Current.LatestValue(pid);
				PIDStatistics pidStatistics;
				// pidStatistics stays null for a PID that no frame has reported yet.
				grid.statistics.TryGetValue(pid, out pidStatistics);
				var unitSystem = UnitsPreferencesHandlers.UnitSystem;
				// With no latest value, null text is passed instead of a formatted value.
				cell.SetValues(pid, value == null ? null : PIDGridViewCell.FormatValue(pid, value.Value, unitSystem), pidStatistics, unitSystem);
				return cell;
			}
		}
	}
}
