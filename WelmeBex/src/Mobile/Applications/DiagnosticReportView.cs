/*
 * Runs and shows a diagnostic report. The first section holds one DiagnosticReportElement per item
 * type, found by the number of the item type, and items with no row there go to a
 * CustomDiagnosticReportSection. The report sequencer reports progress through the
 * IDiagnosticReportView methods, which pass row changes through UpdateControls. Each appearance
 * resets all rows and custom sections to Pending. The menu button opens a picker of stored
 * complete reports, and the chosen report is read and sent by email when the picker closes.
 * Deleted report ids are kept in deletedReports, so later reads of the stored vehicle list leave
 * them out.
 */
using System;
using System.Collections.Generic;

using WelmeBex.Device;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.LoggingAndReports;
using WelmeBex.Mobile.Applications.Diagnostics;
using WelmeBex.OBD2;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Mobile.Applications.Reports;
using WelmeBex.Mobile.Applications.Graphing.Reports;
using Foundation;
using UIKit;
using MonoTouch.Dialog;

namespace WelmeBex.Mobile.Applications
{
  public partial class DiagnosticReportView : ScanToolConnectionDialogViewController, WelmeBex.Mobile.Applications.Diagnostics.IDiagnosticReportView
  {
    public override void ViewDidLoad()
    {
      base.ViewDidLoad();
      // This handler is subscribed once per load, and when the sequencer finishes it shows the
      // completion menu through UpdateControls.
      DiagnosticReportSequencer.DiagnosticReportComplete += DiagnosticReportSequencer_DiagnosticReportComplete;
    }

    public override void ViewDidAppear(bool animated)
    {
      base.ViewDidAppear(animated);
      // This loop assumes every element of the first section is a DiagnosticReportElement, because
      // the cast result is used without a null check.
      for (int i = 0; i < Root[0].Count; ++i)
      {
        DiagnosticReportElement rowElement = Root[0][i] as DiagnosticReportElement;
        rowElement.State = DiagnosticItemState.Pending;
      }
      Action<Section> sectionAction = a =>
      {
        // IsAssignableFrom also matches subclasses of CustomDiagnosticReportSection, and other
        // sections are left as they are.
        if (typeof(CustomDiagnosticReportSection).IsAssignableFrom(a.GetType()))
          ((CustomDiagnosticReportSection)a).SetState(DiagnosticItemState.Pending);
      };
      Root.ForEach(sectionAction);
      ScanToolConnectionAgent.AddScanToolConnectionDialog(this);

      try
      {
        // The change flag clears only when it is set and the override preference no longer equals
        // the remembered value. Any exception is formatted by DebugSupport and goes no further,
        // and ViewWillDisappear repeats the same check.
        if (ChangeMadeToOverridePrefs)
        {
          if (previousDiagOverridePref != AppPreferences.DiagnosticReport_DiagnosticReportOverride)
            ChangeMadeToOverridePrefs = false;
        }
      }
      catch (Exception E)
      {
        WelmeBex.OBD2.DebugSupport.FormatException(E);
      }
    }

    public override void ViewWillDisappear(bool animated)
    {
      base.ViewWillDisappear(animated);
      try
      {
        if (ChangeMadeToOverridePrefs)
        {
          if (previousDiagOverridePref != AppPreferences.DiagnosticReport_DiagnosticReportOverride)
            ChangeMadeToOverridePrefs = false;
        }
      }
      catch (Exception E)
      {
        WelmeBex.OBD2.DebugSupport.FormatException(E);
      }
    }

    protected override void ReadData()
    {
      // ReadDataAction.RunOnBackground runs ReadDataCore, and its results reach storedVehicles
      // only through UpdateControls.
      ReadDataAction.RunOnBackground(this, ReadDataCore);
    }

    void ReadDataCore()
    {
      StoredVehicleDataMgr storedVds = ObdManagementTools.StoredVehicleDataManager;
      List<StoredVehicleDataItem> vehicleDataItems;
      // When the manager reports no items, storedVehicles keeps its current contents.
      if (storedVds.GetVehicleDataItems(out vehicleDataItems))
      {
        UpdateControls(new Action(
          delegate
          {
            // A report deleted after this read began stays deleted, whenever the read lands.
            vehicleDataItems.RemoveAll(di => deletedReports.Contains(di.VehicleItemId));
            // The list is rebuilt from scratch, with one tile per remaining item, keyed by its
            // VehicleItemId and filled by UpdateGridTile.
            storedVehicles.Clear();
            foreach (StoredVehicleDataItem di in vehicleDataItems)
            {
              HtmlStyledStringElement tileElement = new HtmlStyledStringElement(di.VehicleItemId);
              di.UpdateGridTile(tileElement);
              storedVehicles.Add(tileElement);
            }
          }
        ));
      }
    }

    void createNewReport()
    {
      // The local stored item is keyed by VIN, engine type and the current time as a string, and
      // it is set on the sequencer before StartSequence is called.
      DiagnosticReportSequencer.LocalStoredVehicleDataItem = DiagnosticReportWorker.CreateLocalStoredVehicle(
                                                        VehicleInfoTools.VIN,
                                                             VehicleInfoTools.EngineType,
                                                             DateTime.Now.DateObjectToCompleteStringUsingCurrentTimeZone());

      DiagnosticReportSequencer.StartSequence();
    }

    void setRowState(DiagnosticReportElement rowItem, DiagnosticItemState state)
    {
      UpdateControls(delegate
      {
        rowItem.State = state;
      });
    }

    void setData(DiagnosticReportElement rowItem, DiagnosticItemState state, object item)
    {
      UpdateControls(
        delegate
        {
          rowItem.State = state;
          // A null item leaves the row's previous Item in place and changes only its state.
          if (item != null)
            rowItem.SetItem(item, state);
        }
      );
    }

    void showSelectReportDialog()
    {
      // This starts a background refresh of storedVehicles, but the picker itself is built from
      // EnumerateCompleteReports and not from that list.
      ReadDataAction.RunOnBackground(this, ReadDataCore);

      List<StoredVehicleDataItemRadioElement> radioElements =
        new List<StoredVehicleDataItemRadioElement>();
      DialogViewController dvc = new DeletableDialogViewController {
        Root = new RootElement("Previous Reports"), Autorotate = true };
      BaseDialogViewController.CreateScanToolElement(dvc);

      // Each complete report adds one row, captioned by its item count and creation time. For
      // example, 3 items gives "[ 3 Items on " followed by report.Created and " ]". A false result
      // is treated as no reports found.
      bool completeReportsExist = DiagnosticReportWorker.EnumerateCompleteReports(delegate (StoredVehicleDataItem vehicleDataItem, StoredDiagnosticReport report)
        {
          string vehicleName = vehicleDataItem.Year + " " + vehicleDataItem.Make + " " + vehicleDataItem.Model +
            " " + vehicleDataItem.ProfileName;
          StoredVehicleDataItemRadioElement sve = new StoredVehicleDataItemRadioElement(vehicleDataItem)
          {
            Caption = "[ " + report.DiagnosticItemsFound + " Items" + " on " + report.Created + " ]",
            Descriptors = new List<UITableViewCellAccessory>() {
              UITableViewCellAccessory.DisclosureIndicator }
          };
          radioElements.Add(sve);
        }
      );
      if (!completeReportsExist)
      {
        // With no reports the message is shown and nothing is pushed, so ViewClosing is never
        // attached.
        FullScreenMessageDisplayHandler.DisplayMessage("No Diagnostic Reports Found", "No Diagnostic Reports have been collected. Go to the Diagnostic Report Page to collect a Diagnostic Report", "SEE DIAGNOSTIC REPORTS", "CANCEL", moreMessageHandler);
        return;
      }
      // A selection of -1 means none. If no row matches the preferred profile it stays -1, and
      // closing the picker shares nothing.
      RadioSelectionGroup rsg = new RadioSelectionGroup(-1);
      rsg.Elements.AddRange(radioElements);
      dvc.Root.Group = rsg;
      string preferredProfile = AppPreferences.DiagnosticReport_PreferredReportProfile;
      Section s = new Section("Previous Reports", "Please select a previous report");
      for (int i = 0; i < radioElements.Count; ++i)
      {
        // If several rows share the preferred profile, the last one stays selected. The footer is
        // set for any match unless the warning is hidden.
        if (radioElements[i].VehicleDataItem.ProfileName == preferredProfile)
        {
          rsg.Selected = i;
          dvc.Root.Group = rsg;
          if (!UserPreferences.HidePreferredReportWarning)
          {
            s.FooterView = new FooterView("This is your preferred report profile. Please select another if you are not testing this profile.");
          }
        }
        s.Add(radioElements[i]);
        // A deleted report leaves the picker's choices, which go by position, and the stored list.
        var row = radioElements[i];
        row.DeleteFiles = () =>
        {
          ObdManagementTools.StoredVehicleDataManager.DeleteVehicleDataItem(row.VehicleDataItem);
          deletedReports.Add(row.VehicleDataItem.VehicleItemId);
          radioElements.Remove(row);
          // The selection is cleared because positions shift. With three reports and the third
          // selected, deleting the first leaves index 2 past the two rows that remain.
          rsg.Selected = -1;
          // When the last report goes, storedVehicles is emptied at once instead of waiting for
          // the background result of ReadData.
          if (radioElements.Count == 0) storedVehicles.Clear();
          ReadData();
        };
      }
      dvc.Root.Add(s);
      this.NavigationController.PushViewController(dvc, true);
      // On close, a selected report is read, and it is shared only when
      // DisplayOperationErrorResult returns true for the read's result. ResetData is handed to the
      // read as its reset action.
      dvc.ViewClosing += new EventHandler<ViewClosingEventArgs>(
        (ss, ee) =>
        {
          if (rsg.Selected >= 0)
          {
            DiagnosticReport report;
            OperationResult opr = DiagnosticReportWorker.ReadDiagnosticReport(radioElements[rsg.Selected].VehicleDataItem,
                                                                              new Action(ResetData),
                                                                              out report, false);
            if (ErrorHandling.DisplayOperationErrorResult(this, opr))
              shareDiagnosticReport(report);
          }
        }
        );
    }

    void shareDiagnosticReport(DiagnosticReport report)
    {
      string createReportResult = EmailTools.CreateDiagnosticReportEmailAndAttachment(
        report);
      // A null result means the email was created, and any other string is shown as the error.
      if (createReportResult != null)
      {
        AlertTools.DisplayAlert("Send Report Error",
            "An Error Occured: " + createReportResult);
      }
    }

    void storeDiagnosticReport(DiagnosticReport report)
    {
      ObdManagementTools.StoredVehicleDataManager.AddDiagnosticReport(report);
    }

    void HandleMenuButtonClicked(object sender, EventArgs e)
    {
      showSelectReportDialog();
    }

    void DiagnosticReportSequencer_DiagnosticReportComplete(object sender, EventArgs e)
    {
      UpdateControls(() =>
        {
          showDiagnosticReportCompleteMenu();
        }
      );
    }

    /// <summary>
    /// This is a report picker row that keeps the stored vehicle item it was made from, so the
    /// close and delete handlers can reach it.
    /// </summary>
    class StoredVehicleDataItemRadioElement : StyledRadioElement, IDeletable
    {
      public StoredVehicleDataItemRadioElement(StoredVehicleDataItem vehicleDataItem)
      {
        VehicleDataItem = vehicleDataItem;
      }

      public StoredVehicleDataItem VehicleDataItem
      {
        get;
        private set;
      }
    }

    partial class DiagnosticReportElement : CellStyledStringElement
    {
      public DiagnosticItemState State
      {
        // The property is write-only, and every assignment, even of the same state, redraws the
        // row through updateState.
        set
        {
          rowItemState = value;
          updateState();
        }
      }

      void HandleAccessoryTapped()
      {
        // Only rows whose Item is still an int respond. The sequencer is asked for info, and on
        // AlertedContinue or Success the row turns Checking, which detaches this handler.
        if (Item is int)
        {
          OperationResult opr = DiagnosticReportSequencer.ReportInteractionHandler(DiagnosticItemResult.ResultData(
            Item, DiagnosticItemState.InfoRequested));
          if (opr == OperationResult.AlertedContinue | opr == OperationResult.Success)
            State = DiagnosticItemState.Checking;
        }
      }
      public void SetItem(object item, DiagnosticItemState state)
      {
        // Item is set first so that updateState sees the new item when it chooses the accessory.
        Item = item;
        State = state;
      }

      void updateState()
      {
        switch (rowItemState)
        {
          case DiagnosticItemState.Pending:
            ImageName = @"resources/Diagnostic_Report_Contents/pending.png";
            AccessoryView = null;
            // Rows still carrying their item type get an info accessory and a tap handler,
            // attached once however often the row turns pending; Checking removes it.
            if (Item is int)
            {
              AccessoryView = AccessoryViews.GetInformationAccessoryView();
              Tapped -= HandleAccessoryTapped;
              Tapped += HandleAccessoryTapped;
            }
            break;
          case DiagnosticItemState.Checking:
            ImageName = @"resources/Diagnostic_Report_Contents/checking.png";
            AccessoryView = AccessoryViews.GetSpinnerAccessoryView();
            Tapped -= HandleAccessoryTapped;
            break;
          // Error, Completed and InfoRequested keep any tap handler attached earlier, and
          // InfoRequested shows the pending image with the error accessory.
          case DiagnosticItemState.Error:
            ImageName = @"resources/Diagnostic_Report_Contents/error.png";
            AccessoryView = AccessoryViews.ErrorAccessoryView.View;
            break;
          case DiagnosticItemState.Completed:
            ImageName = @"resources/Diagnostic_Report_Contents/complete.png";
            AccessoryView = AccessoryViews.CheckMarkAccessoryView.View;
            break;
          case DiagnosticItemState.InfoRequested:
            ImageName = @"resources/Diagnostic_Report_Contents/pending.png";
            AccessoryView = AccessoryViews.ErrorAccessoryView.View;
            break;
        }
      }
    }

    #region IDiagnosticReportView Members

    void WelmeBex.Mobile.Applications.Diagnostics.IDiagnosticReportView.SetItemData(
      DiagnosticItem item,
      DiagnosticItemState state,
      object itemData)
    {
      // The number of the item type indexes the first section. If the element there is not a
      // DiagnosticReportElement, the item goes to the section at ItemType minus VehicleSection,
      // and a new section is added to the end of Root when that position holds no custom section.
      DiagnosticReportElement rowItem = Root[0][(int)item.ItemType] as DiagnosticReportElement;
      if (rowItem == null)
      {
        CustomDiagnosticReportSection cds = Root[item.ItemType - DiagnosticItem.VehicleSection] as CustomDiagnosticReportSection;
        if (cds == null)
          Root.Add(cds = new CustomDiagnosticReportSection(CustomSectionHeaderColor, CustomSectionTitle, this));
        cds.SetData(item.Check, item.ChecksumForRange, item.ActualChecksum, state, itemData);
      }
      else
        setData(rowItem, state, itemData);
    }

    void WelmeBex.Mobile.Applications.Diagnostics.IDiagnosticReportView.SetItemState(
      DiagnosticItem item,
      DiagnosticItemState itemState)
    {
      // This is routed the same way as SetItemData, but only the state is passed on.
      DiagnosticReportElement rowItem = Root[0][(int)item.ItemType] as DiagnosticReportElement;
      if (rowItem == null)
      {
        CustomDiagnosticReportSection cds = Root[item.ItemType - DiagnosticItem.VehicleSection] as CustomDiagnosticReportSection;
        if (cds == null)
          Root.Add(cds = new CustomDiagnosticReportSection(CustomSectionHeaderColor, CustomSectionTitle, this));
        cds.SetState(itemState);
      }
      else
        setRowState(rowItem, itemState);
    }

    #endregion
  }
}
