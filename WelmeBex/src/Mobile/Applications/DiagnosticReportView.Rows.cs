using System.IO;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Mobile.Applications.Diagnostics;
using WelmeBex.Mobile.Applications.LoggingAndReports;

namespace WelmeBex.Mobile.Applications
{
  public partial class DiagnosticReportView
  {
    private readonly Section storedVehicles = new Section("Stored Reports");
    private readonly System.Collections.Generic.HashSet<string> deletedReports = new System.Collections.Generic.HashSet<string>();
    private bool ChangeMadeToOverridePrefs;
    private bool previousDiagOverridePref = AppPreferences.DiagnosticReport_DiagnosticReportOverride;

    /// <summary>
    /// One row an item of the report (section 0, in the order of the item types), the button
    /// that runs a new report, and the stored reports; the Menu button shares a stored report.
    /// </summary>
    public DiagnosticReportView()
    {
      createMenu("Diagnostic Report", HandleMenuButtonClicked);
      var items = new Section("Report Items");
      for (var type = 0; type < (int)DiagnosticItem.VehicleSection; type++) items.Add(new DiagnosticReportElement(DiagnosticItem.Names[type], type));
      Root = new RootElement("Diagnostic Report") { items, new Section { new StyledStringElement("Run New Report", createNewReport) }, storedVehicles };
      DiagnosticReportSequencer.ReportView = this;
    }

    private UIColor CustomSectionHeaderColor => UIColor.Gray;

    private string CustomSectionTitle => "Vehicle Checks";

    void ResetData()
    {
      foreach (DiagnosticReportElement row in Root[0]) row.State = DiagnosticItemState.Pending;
    }

    void moreMessageHandler()
    {
      if (TabBarController != null) TabBarController.SelectedViewController = this;
    }

    /// <summary>
    /// Offers to store the report that has just run.
    /// </summary>
    void showDiagnosticReportCompleteMenu()
    {
      var report = DiagnosticReportSequencer.Report;
      var alert = UIAlertController.Create("Diagnostic Report Complete", report.Stored.DiagnosticItemsFound + " of " + report.Stored.Items.Count + " items found.", UIAlertControllerStyle.Alert);
      alert.AddAction(UIAlertAction.Create("Store Report", UIAlertActionStyle.Default, a =>
      {
        storeDiagnosticReport(report);
        ReadData();
      }));
      alert.AddAction(UIAlertAction.Create("Discard", UIAlertActionStyle.Cancel, null));
      Util.GetIndependentVisibleViewController().PresentViewController(alert, true, null);
    }

    partial class DiagnosticReportElement
    {
      DiagnosticItemState rowItemState;

      /// <summary>
      /// A row starts pending, carrying its item type until data replaces it.
      /// </summary>
      public DiagnosticReportElement(string caption, int itemType) : base(caption)
      {
        Item = itemType;
        State = DiagnosticItemState.Pending;
      }

      /// <summary>
      /// The row shows the name of its state picture, and its data.
      /// </summary>
      public override string Summary() => Path.GetFileNameWithoutExtension(ImageName) + (Item is string ? " " + Item : "");
    }

    /// <summary>
    /// A section of vehicle checks, one row a check.
    /// </summary>
    class CustomDiagnosticReportSection : Section
    {
      public CustomDiagnosticReportSection(UIColor headerColor, string title, DiagnosticReportView view) : base(title) { }

      public void SetState(DiagnosticItemState state)
      {
        foreach (DiagnosticReportElement row in Elements) row.State = state;
      }

      public void SetData(string check, string checksumForRange, string actualChecksum, DiagnosticItemState state, object data)
      {
        var row = new DiagnosticReportElement(check, (int)DiagnosticItem.VehicleSection);
        Add(row);
        row.SetItem(data, state);
      }
    }
  }
}
