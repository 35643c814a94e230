/*
 * Walks the mode 06 monitor IDs the vehicle reports as supported below 0x100, queries each one and
 * adds a row for every test in its answer. A query that throws ObdAnswerException skips only that
 * monitor, and an empty result still yields one row.
 */
using System.Collections.Generic;
using System.Linq;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The on-board test results the vehicle reports (mode 06), one row a test: its value and
	/// limits, passed or failed.
	/// </summary>
	public class OnBoardTestsView : VehicleDataView
	{
		public OnBoardTestsView() : base(Strings.OnBoardTests, ImageLoader.Tabs.Monitors.OnBoardTests, ImageLoader.Tabs.Monitors.OnBoardTestsSelected) { }

		protected override IEnumerable<Section> Read()
		{
			var section = new Section();
			// Multiples of 0x20 (0x00, 0x20, through 0xE0) are left out, since in OBD-II those IDs
			// report which other IDs are supported rather than test results.
			foreach (var monitor in Supported(6, 0x100).Where(m => m % 0x20 != 0))
			{
				List<ObdAnswerLine> lines;
				try { lines = OBD2Device.Current.Query(string.Format("06{0:X2}", monitor)); }
				catch (ObdAnswerException) { continue; }
				foreach (var test in DiagnosticAnswers.OnBoardTests(DiagnosticAnswers.Data(lines, 6, monitor, 1)))
					section.Add(new StyledStringElement(Strings.OnBoardTest(test.MonitorId, test.TestId), Strings.OnBoardTestResult(test.Value, test.Minimum, test.Maximum, test.Unit, test.Passed)));
			}
			if (section.Count == 0) section.Add(new StyledStringElement(Strings.NotReported));
			return new[] { section };
		}
	}
}
