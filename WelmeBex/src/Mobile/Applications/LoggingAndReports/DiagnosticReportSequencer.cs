using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using WelmeBex.Device;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Diagnostics;
using WelmeBex.Mobile.Applications.Reports;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Commands.Codes;
using WelmeBex.Utilities.OBD2;

namespace WelmeBex.Mobile.Applications.LoggingAndReports
{
	public enum OperationResult
	{
		Success,
		AlertedContinue,
		Failed
	}

	/// <summary>
	/// A request from the report page about one of its items.
	/// </summary>
	class DiagnosticItemResult
	{
		public object Item { get; private set; }
		public DiagnosticItemState State { get; private set; }

		public static DiagnosticItemResult ResultData(object item, DiagnosticItemState state)
		{
			return new DiagnosticItemResult { Item = item, State = state };
		}
	}

	/// <summary>
	/// Runs the diagnostic report: each item in turn is read from the connected vehicle, off the
	/// main thread, and shown through the report page as checking, then with its data or its error.
	/// </summary>
	public static class DiagnosticReportSequencer
	{
		private static EventHandler complete;
		private static bool running;

		/// <summary>
		/// Raised when a report has run to the end; the page that registered last hears it.
		/// </summary>
		public static event EventHandler DiagnosticReportComplete
		{
			add { complete = value; }
			remove { if (complete == value) complete = null; }
		}

		public static StoredVehicleDataItem LocalStoredVehicleDataItem { get; set; }

		internal static IDiagnosticReportView ReportView { get; set; }

		/// <summary>
		/// The report that ran last.
		/// </summary>
		public static DiagnosticReport Report { get; private set; }

		public static void StartSequence()
		{
			if (running) return;
			running = true;
			var vehicle = LocalStoredVehicleDataItem;
			NSObject.InvokeInBackground(() =>
			{
				var report = new StoredDiagnosticReport { Created = vehicle.Created };
				for (var type = DiagnosticItemType.MonitorStatus; type < DiagnosticItem.VehicleSection; type++)
				{
					string text;
					if (check(type, out text)) report.DiagnosticItemsFound++;
					report.Items.Add(DiagnosticItem.Names[(int)type] + ": " + text);
				}
				vehicle.Report = report;
				Report = new DiagnosticReport(vehicle);
				running = false;
				complete?.Invoke(ReportView, EventArgs.Empty);
			});
		}

		/// <summary>
		/// An info request on an item that has not run checks that item alone.
		/// </summary>
		internal static OperationResult ReportInteractionHandler(DiagnosticItemResult result)
		{
			if (running || result.State != DiagnosticItemState.InfoRequested || !(result.Item is int)) return OperationResult.Failed;
			NSObject.InvokeInBackground(() =>
			{
				string text;
				check((DiagnosticItemType)(int)result.Item, out text);
			});
			return OperationResult.Success;
		}

		private static bool check(DiagnosticItemType type, out string text)
		{
			var item = new DiagnosticItem(type);
			ReportView?.SetItemState(item, DiagnosticItemState.Checking);
			try
			{
				text = read(type);
				ReportView?.SetItemData(item, DiagnosticItemState.Completed, text);
				return true;
			}
			catch (NothingFoundException e)
			{
				text = e.Message;
				ReportView?.SetItemData(item, DiagnosticItemState.Completed, text);
				return false;
			}
			catch (Exception e)
			{
				text = "Error: " + e.Message;
				ReportView?.SetItemData(item, DiagnosticItemState.Error, text);
				return false;
			}
		}

		private static string read(DiagnosticItemType type)
		{
			switch (type)
			{
				case DiagnosticItemType.MonitorStatus:
					var status = answer("0101", 3)[2];
					return ((status & 0x80) != 0 ? "MIL on, " : "MIL off, ") + (status & 0x7F) + " codes";
				case DiagnosticItemType.TroubleCodes:
					return "stored " + codes(TroubleCode.Read("03")) + ", pending " + codes(TroubleCode.Read("07"));
				case DiagnosticItemType.FreezeFrame:
					var frame = answer("020200", 5);
					if (frame[3] == 0 && frame[4] == 0) throw new NothingFoundException("No freeze frame stored");
					return "stored by " + TroubleCode.Decode(frame[3], frame[4]);
				case DiagnosticItemType.Service05:
				case DiagnosticItemType.Service06:
					var supported = answer(type == DiagnosticItemType.Service05 ? "0500" : "0600", 6);
					return supported.Skip(2).Take(4).Sum(b => Convert.ToString(b, 2).Count(c => c == '1')) + " tests supported";
				case DiagnosticItemType.Service09:
					VehicleInfoTools.Read();
					return "VIN " + VehicleInfoTools.VIN;
				default:
					var values = new List<string>();
					foreach (var pid in OBD2Device.Current.SupportedPIDs)
					{
						try { values.Add(pid.Name + " " + PIDGridViewCell.FormatValue(pid, pid.Decode(answer(pid.Request, 2 + pid.DataBytes).Skip(2).ToArray()), UnitsPreferencesHandlers.UnitSystem)); }
						catch (ObdAnswerException) { }
					}
					if (values.Count == 0) throw new NothingFoundException(OBD2Device.Current.State == ConnectionStatus.Connected ? "No PID answered" : Strings.NotConnectedToVehicle);
					return string.Join("; ", values);
			}
		}

		/// <summary>
		/// An item that was read and has nothing to show: it is not counted as found.
		/// </summary>
		private class NothingFoundException : Exception
		{
			public NothingFoundException(string message) : base(message) { }
		}

		private static string codes(List<TroubleCode> found) => found.Count == 0 ? "none" : string.Join(" ", found.Select(c => c.Code));

		/// <summary>
		/// The first positive answer line with at least the given number of bytes.
		/// </summary>
		private static byte[] answer(string request, int length)
		{
			var mode = Convert.ToByte(request.Substring(0, 2), 16) + 0x40;
			var line = OBD2Device.Current.Query(request).FirstOrDefault(l => l.Bytes.Length >= length && l.Bytes[0] == mode);
			if (line == null) throw new ObdAnswerException("nothing to " + request);
			return line.Bytes;
		}
	}

	public static class DiagnosticReportWorker
	{
		public static StoredVehicleDataItem CreateLocalStoredVehicle(string vin, string engineType, string created)
		{
			return new StoredVehicleDataItem
			{
				VehicleItemId = DateTime.Now.ToString("yyyyMMddHHmmssfff"),
				VIN = vin,
				EngineType = engineType,
				Created = created,
				Year = VehicleInfoTools.YearOf(vin),
				Make = VehicleInfoTools.MakeOf(vin),
				ProfileName = "OBD-II"
			};
		}

		/// <summary>
		/// Calls the action with each stored report that ran to the end; false when there is none.
		/// </summary>
		public static bool EnumerateCompleteReports(Action<StoredVehicleDataItem, StoredDiagnosticReport> action)
		{
			List<StoredVehicleDataItem> items;
			ObdManagementTools.StoredVehicleDataManager.GetVehicleDataItems(out items);
			var complete = items.Where(i => i.Report != null).ToList();
			foreach (var item in complete) action(item, item.Report);
			return complete.Count > 0;
		}

		/// <summary>
		/// The report of a stored record.
		/// </summary>
		public static OperationResult ReadDiagnosticReport(StoredVehicleDataItem item, Action resetData, out DiagnosticReport report, bool showInPage)
		{
			report = item.Report == null ? null : new DiagnosticReport(item);
			return report == null ? OperationResult.Failed : OperationResult.Success;
		}
	}
}
