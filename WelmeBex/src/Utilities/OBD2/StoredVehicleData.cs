using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using WelmeBex.Mobile.Applications.Graphing.Reports;
using WelmeBex.Mobile.Applications.Reports;
using WelmeBex.Utilities.FileManagement;

namespace WelmeBex.Utilities.OBD2
{
	public static class ObdManagementTools
	{
		public static StoredVehicleDataMgr StoredVehicleDataManager { get; } = new StoredVehicleDataMgr();
	}

	/// <summary>
	/// The vehicle record of one diagnostic report, stamped when the report was started, with the
	/// report once it has run.
	/// </summary>
	public class StoredVehicleDataItem
	{
		public string VehicleItemId { get; set; }
		public string VIN { get; set; }
		public string EngineType { get; set; }
		public string Created { get; set; }
		public int Year { get; set; }
		public string Make { get; set; }
		public string Model { get; set; }
		public string ProfileName { get; set; }
		public StoredDiagnosticReport Report { get; set; }

		public void UpdateGridTile(HtmlStyledStringElement tile)
		{
			tile.Caption = VIN ?? "Unknown vehicle";
			tile.Value = Report == null ? Created : Report.DiagnosticItemsFound + " items on " + Report.Created;
		}
	}

	/// <summary>
	/// The stored vehicle records with their reports: one file each in Documents/DiagnosticReports.
	/// </summary>
	public class StoredVehicleDataMgr
	{
		private static string Folder => Path.Combine(AppDirectories.Documents, "DiagnosticReports");

		/// <summary>
		/// The stored records, oldest first; false when there are none.
		/// </summary>
		public bool GetVehicleDataItems(out List<StoredVehicleDataItem> items)
		{
			items = Directory.Exists(Folder)
				? Directory.GetFiles(Folder, "*.json").OrderBy(f => f).Select(f => JsonSerializer.Deserialize<StoredVehicleDataItem>(File.ReadAllText(f))).ToList()
				: new List<StoredVehicleDataItem>();
			return items.Count > 0;
		}

		public void AddDiagnosticReport(DiagnosticReport report)
		{
			Directory.CreateDirectory(Folder);
			File.WriteAllText(Path.Combine(Folder, report.Vehicle.VehicleItemId + ".json"), JsonSerializer.Serialize(report.Vehicle));
		}

		public void DeleteVehicleDataItem(StoredVehicleDataItem item) => File.Delete(Path.Combine(Folder, item.VehicleItemId + ".json"));
	}
}
