using System.Collections.Generic;
using Foundation;
using MessageUI;
using WelmeBex.Utilities.OBD2;

namespace WelmeBex.Mobile.Applications.Reports
{
	/// <summary>
	/// What a report found: one line an item, and how many items gave data.
	/// </summary>
	public class StoredDiagnosticReport
	{
		public string Created { get; set; }
		public int DiagnosticItemsFound { get; set; }
		public List<string> Items { get; set; } = new List<string>();
	}

	/// <summary>
	/// A report with the vehicle it was run on.
	/// </summary>
	public class DiagnosticReport
	{
		public DiagnosticReport(StoredVehicleDataItem vehicle)
		{
			Vehicle = vehicle;
		}

		public StoredVehicleDataItem Vehicle { get; private set; }

		public StoredDiagnosticReport Stored => Vehicle.Report;

		public string Text => string.Format("Diagnostic Report\nCreated: {0}\nVIN: {1}\nModel year: {2}\nMake: {3}\nEngine: {4}\n\n", Stored.Created, Vehicle.VIN, Vehicle.Year, Vehicle.Make, Vehicle.EngineType)
			+ string.Join("\n", Stored.Items) + "\n";
	}

	public static class EmailTools
	{
		/// <summary>
		/// Opens an e-mail with the report attached; returns null, or what went wrong.
		/// </summary>
		public static string CreateDiagnosticReportEmailAndAttachment(DiagnosticReport report)
		{
			if (!MFMailComposeViewController.CanSendMail) return "Mail is not set up on this device.";
			var mail = new MFMailComposeViewController();
			mail.SetSubject("Diagnostic Report " + report.Stored.Created);
			mail.SetMessageBody("The diagnostic report of " + (report.Vehicle.VIN ?? "the vehicle") + " is attached: " + report.Stored.DiagnosticItemsFound + " items found.", false);
			mail.AddAttachmentData(NSData.FromString(report.Text), "text/plain", "DiagnosticReport.txt");
			mail.Finished += (sender, e) => mail.DismissViewController(true, null);
			Util.GetIndependentVisibleViewController().PresentViewController(mail, true, null);
			return null;
		}
	}
}
