using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UIKit;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.OBD2;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelmeBex.Tests
{
	/// <summary>
	/// Starts the app delegate in a fresh home folder, and taps through the screen as a user would.
	/// </summary>
	public abstract class ScreenTest : IDisposable
	{
		protected readonly string Home = Path.Combine(Path.GetTempPath(), "welmebex-test-" + Guid.NewGuid().ToString("N"));

		protected ScreenTest()
		{
			Directory.CreateDirectory(Home);
			Environment.SetEnvironmentVariable("HOME", Home);
		}

		/// <summary>
		/// Starts the app as UIApplication.Main does, from the delegate registered as AppDelegate.
		/// </summary>
		protected void Start()
		{
			// A started process has fresh statics: the start-up prompts, the statistics tracker, the last
			// diagnostic report and the accessory helper (which follows the connection of its start) are
			// set up once per process.
			foreach (var type in new[] { typeof(WelmeBex.Mobile.Applications.AlertHelper), typeof(WelmeBex.Mobile.Applications.GoogleAnalyticsHelper), typeof(WelmeBex.Mobile.Applications.Components.VehicleReporting.VehicleReportingHelper), typeof(AutomaticAdapterHelper), typeof(WelmeBex.Mobile.Applications.LoggingAndReports.DiagnosticReportSequencer) })
				foreach (var field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => !f.IsInitOnly && !f.IsLiteral))
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			UIApplication.Launch();
			started = true;
		}

		private bool started;

		/// <summary>
		/// Answers the prompts of a fresh start through the screen: accepts the licence agreement, then
		/// answers the anonymous-statistics question.
		/// </summary>
		protected static void AcceptStartupPrompts(bool shareStatistics = false)
		{
			Assert.True(Screen.WaitFor(s => s.Contains("] Accept")), "no licence agreement:\n" + Screen.Text);
			Tap("Accept");
			Tap(shareStatistics ? "Yes" : "No");
		}

		/// <summary>
		/// The number the screen gives the first touchable line that starts with the text.
		/// </summary>
		protected static int Number(string text)
		{
			var screen = Screen.Text;
			var match = Regex.Matches(screen, @"\[(\d+)\] (.*)").Cast<Match>().FirstOrDefault(m => m.Groups[2].Value.StartsWith(text));
			Assert.True(match != null, "no '" + text + "' to touch on the screen:\n" + screen);
			return int.Parse(match.Groups[1].Value);
		}

		protected static string Tap(string text) => Screen.Do("tap " + Number(text));

		protected static string Type(string text, string value) => Screen.Do("type " + Number(text) + " " + value);

		/// <summary>
		/// The adapter stand-in on a free port of this machine, answering from the vehicle file.
		/// </summary>
		protected Elm327Adapter Adapter;

		protected void StartAdapter(string vehicleFile = "vehicle.json")
		{
			Adapter = new Elm327Adapter(0, vehicleFile, TextWriter.Null);
		}

		/// <summary>
		/// Points the Wi-Fi interface at a port of this machine.
		/// </summary>
		protected static void PointAtAdapter(int port)
		{
			Preferences.SetPreference(TcpIpVehicleInterface.HostPreference, "127.0.0.1");
			Preferences.SetPreference(TcpIpVehicleInterface.PortPreference, port.ToString());
		}

		/// <summary>
		/// Points the Wi-Fi interface at the adapter stand-in and taps Connect until connected.
		/// </summary>
		protected void Connect()
		{
			PointAtAdapter(Adapter.Port);
			Tap("Connect");
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n") && VehicleManagementBase.Current.ActiveVehicle != null), Screen.Text);
		}

		public virtual void Dispose()
		{
			OBD2Device.Disconnect();
			Adapter?.Stop();
			if (started) UIApplication.Terminate();
			try { Directory.Delete(Home, true); } catch (IOException) { }
		}
	}
}
