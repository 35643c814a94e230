/*
 * Shows the Maps page. A radio list of the recorded CSV logs sits beside a map path view and a
 * segmented control for the map display mode. Choosing a log draws its logged instances as a path.
 * The log passed to the constructor, if it is in the list, is chosen on load. Deleting a row
 * removes the log's file, notifies DataLogsView, and keeps the radio selection on the same log by
 * re-finding its position.
 */
using System;
using System.IO;
using System.Linq;
using CoreGraphics;
using Foundation;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Maps;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using System.Drawing;
using UIKit;
using UIBarButtonItem = UIKit.UIBarButtonItem;


namespace WelmeBex.Mobile.Applications
{
	using UIKit;

	/// <summary>
	/// The Maps page: the recorded logs to choose from, and the chosen log's path.
	/// </summary>
	public partial class MapsOverlayView : DeletableDialogViewController, IShowContentsButton
	{
		/// <summary>
		/// RadioGroup(-1) starts with no row checked. Keeping the list on screen after a choice
		/// lets the path update in place.
		/// </summary>
		private readonly RootElement logs = new RootElement(Strings.RecordedDataLogs, new RadioGroup(-1)) { PopOnRadioSelection = false };
		private readonly PathView path = new PathView();
		private readonly CSVLogFile selected;

		public MapsOverlayView(CSVLogFile selected)
		{
			this.selected = selected;
			Title = "Maps";
		}

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			var section = new Section(Strings.RecordedDataLogs);
			foreach (var file in CSVLogging.GetRecordedDataLogs()) section.Add(new CSVLogFileRadioElement(file, path));
			logs.Add(section);
			Root = logs;
			// The display mode chosen is saved, and the map shows in it.
			var mode = new UISegmentedControl("Standard", "Satellite", "Hybrid") { SelectedSegment = (nint)(long)path.DisplayMode };
			mode.ValueChanged += (sender, e) => { new MapPreferences().DisplayMode = (MapKit.MKMapType)(long)mode.SelectedSegment; path.ShowDisplayMode(); };
			View.AddSubview(mode);
			View.AddSubview(path);
			// Logs are matched by file path. A null selected log matches nothing, so no path is
			// drawn.
			var chosen = section.Elements.Cast<CSVLogFileRadioElement>().FirstOrDefault(e => e.CSVLogFile.FilePath == selected?.FilePath);
			// Selecting the row as if it were tapped fires OnSelected and draws that log's path.
			if (chosen != null) chosen.Selected(null, null, chosen.IndexPath);
		}

		public void AddContentsButton(UIBarButtonItem button)
		{
			NavigationItem.LeftBarButtonItem = button;
		}

		public void RemoveContentsButton()
		{
			NavigationItem.LeftBarButtonItem = null;
		}

		private class CSVLogFileRadioElement : StyledRadioElement, IDeletable
		{
			public CSVLogFileRadioElement(CSVLogFile file, PathView path) : base(file.FileName)
			{
				CSVLogFile = file;
				OnSelected += (sender, e) => path.Show(file.LoggedInstances(), overlay => new PathOverlayRendererFile(overlay, file));
			}

			public CSVLogFile CSVLogFile { get; private set; }

			public bool CanDelete => true;

			public bool Delete()
			{
				File.Delete(CSVLogFile.FilePath);
				// The log leaves Data Logs too; the selection, kept by position, stays with its log.
				Logs.DataLogsView.LogDeleted(CSVLogFile);
				var root = GetImmediateRootElement();
				var section = (Section)Parent;
				// Before removal, the selected row is found by its position; a position of -1
				// gives null. For example, with row 2 selected and row 0 deleted, the selected log
				// moves to index 1. If the selected row itself is deleted, IndexOf gives -1 and
				// nothing stays selected.
				var selectedRow = section.Elements.ElementAtOrDefault(root.RadioSelected);
				section.Remove(this);
				root.RadioSelected = section.Elements.IndexOf(selectedRow);
				return true;
			}
		}
	}
}
