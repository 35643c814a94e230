/*
 * Sends one mode 01 PID 01 query, takes its data bytes and turns them into a map of monitor name
 * to state plus the ignition type. The ignition type titles the single section, and each monitor
 * becomes one row.
 */
using System.Collections.Generic;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The readiness monitors the vehicle reports (mode 01 PID 01): complete, incomplete or not
	/// supported.
	/// </summary>
	public class MonitorTestsView : VehicleDataView
	{
		public MonitorTestsView() : base(Strings.MonitorTests, ImageLoader.Tabs.Monitors.MonitorTests, ImageLoader.Tabs.Monitors.MonitorTestsSelected) { }

		protected override IEnumerable<Section> Read()
		{
			bool compressionIgnition;
			var monitors = DiagnosticAnswers.Readiness(DiagnosticAnswers.Data(OBD2Device.Current.Query("0101"), 1, 1, 2), out compressionIgnition);
			var section = new Section(compressionIgnition ? Strings.CompressionIgnition : Strings.SparkIgnition);
			foreach (var monitor in monitors)
				section.Add(new StyledStringElement(monitor.Key, monitor.Value == MonitorState.Complete ? Strings.Complete : monitor.Value == MonitorState.Incomplete ? Strings.Incomplete : Strings.NotSupported));
			return new[] { section };
		}
	}
}
