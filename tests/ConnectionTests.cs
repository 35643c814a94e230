using System.Linq;
using UIKit;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.OBD2;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;

namespace WelmeBex.Tests
{
	public class ConnectionTests : ScreenTest
	{
		[Fact]
		public void ConnectSetsTheAdapterUpAndPollsWhatTheScreensNeed()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Connect();
			// ATI identifies the adapter and ATZ resets it. The next five turn echo and linefeeds
			// off, headers on and protocol search to automatic. The three 01xx requests read the
			// supported-PID ranges.
			Assert.Equal(new[] { "ATI", "ATZ", "AT@1", "ATE0", "ATL0", "ATH1", "ATSP0", "0100", "0120", "0140" }, Adapter.Requests.Take(10));
			Assert.True(UIApplication.SharedApplication.IdleTimerDisabled);
			OBD2Device.Current.RequirePIDs(this, PIDs.EngineRpm);
			Assert.True(Screen.WaitFor(s => OBD2Device.Current.LatestValue(PIDs.EngineRpm) == 1726));
			OBD2Device.Disconnect();
			// Disconnecting lets the idle timer run again.
			Assert.True(Screen.WaitFor(s => !UIApplication.SharedApplication.IdleTimerDisabled));
		}
	
		[Fact]
		public void ConnectWhileConnectedAsksFirstThenReconnects()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Connect();
			var screen = Tap("Connected");
			Assert.Contains("** Disconnect? **", screen);
			// Cancel leaves the connection up, so no loss message appears.
			Assert.DoesNotContain("Connection Lost", Tap("Cancel"));
			Tap("Connected");
			// The requests are cleared so that a new ATZ can only come from the reconnect.
			Adapter.Requests.Clear();
			Tap("Continue");
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n") && Adapter.Requests.Contains("ATZ")), Screen.Text);
		}

		[Theory]
		[InlineData("{ \"0100\": \"NO DATA\" }", "NO DATA")]
		[InlineData("{ \"0100\": \"?\" }", "?")]
		public void AVehicleThatDoesNotAnswerFailsTheConnection(string vehicle, string answer)
		{
			var file = System.IO.Path.Combine(Home, "vehicle.json");
			System.IO.File.WriteAllText(file, vehicle);
			Start();
			AcceptStartupPrompts();
			StartAdapter(file);
			PointAtAdapter(Adapter.Port);
			Tap("Connect");
			Assert.True(Screen.WaitFor(s => s.Contains("The adapter answered " + answer + ".")), Screen.Text);
			Assert.Equal(ConnectionStatus.Disconnected, OBD2Device.Current.State);
		}

		[Fact]
		public void NothingListeningFailsTheConnection()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Adapter.Stop();
			PointAtAdapter(Adapter.Port);
			Tap("Connect");
			Assert.True(Screen.WaitFor(s => s.Contains("Connection refused") && s.Contains("] OK\n")), Screen.Text);
			Tap("OK");
			Tap("Cancel");
			Assert.True(Screen.WaitFor(s => s.Contains("] Connect\n") && !s.Contains("**")), Screen.Text);
		}

		[Fact]
		public void TheViewerShowsAFailedAttemptOverItsNotificationAndALostLink()
		{
			var file = System.IO.Path.Combine(Home, "vehicle.json");
			System.IO.File.WriteAllText(file, "{ \"0100\": \"NO DATA\" }");
			Start();
			AcceptStartupPrompts();
			StartAdapter(file);
			PointAtAdapter(Adapter.Port);
			Tap("Connect");
			// The failure alert is shown over the Try Again notification, and the protocol search
			// message has gone by then.
			Assert.True(Screen.WaitFor(s => s.Contains("Try Again\n-- over it --\n** WelmeBex **\nThe adapter answered NO DATA.\n[1] OK\n") && !s.Contains("Finding the vehicle's protocol")), Screen.Text);
			Tap("OK");
			Tap("Cancel");
			System.IO.File.Copy("vehicle.json", file, true);
			Connect();
			Assert.DoesNotContain("**", Screen.Text);
			Adapter.Stop();
			Assert.True(Screen.WaitFor(s => s.Contains("** WelmeBex **\nThe adapter closed the connection.\n")), Screen.Text);
		}

		[Fact]
		public void TappingWhileConnectingCancels()
		{
			// The listener binds a free loopback port but never accepts. The app's connection
			// waits in the backlog with no answer, which keeps it in Connecting.
			var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			silent.Start();
			try
			{
				Start();
				AcceptStartupPrompts();
				PointAtAdapter(((System.Net.IPEndPoint)silent.LocalEndpoint).Port);
				Tap("Configuration");
				// The last "[n] Connect" on the screen is taken as the Configuration page's
				// button, and that same command is then sent twice.
				var settingsConnect = "tap " + System.Text.RegularExpressions.Regex.Matches(Screen.Text, @"\[(\d+)\] Connect\n").Last().Groups[1].Value;
				Screen.Do(settingsConnect);
				Assert.True(Screen.WaitFor(s => s.Contains("] Connecting\n")), Screen.Text);
				Screen.Do(settingsConnect);
				Assert.Equal(ConnectionStatus.Disconnected, OBD2Device.Current.State);
				// After the cancel, no alert may appear within six seconds.
				Assert.False(Screen.WaitFor(s => s.Contains("**"), 6000), Screen.Text);
			}
			finally { silent.Stop(); }
		}

		[Fact]
		public void TheChooserChangesTheInterfaceThatConnectUses()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			PointAtAdapter(Adapter.Port);
			Tap("TcpIp");
			Tap("Bluetooth");
			// Cancelling the chooser leaves the TCP/IP interface in place.
			Tap("Cancel");
			Assert.IsType<TcpIpVehicleInterface>(OBD2Device.Current.Interface);
			Tap("TcpIp");
			Tap("Bluetooth");
			Tap("Connect");
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n")), Screen.Text);
			Assert.Contains("] Bluetooth\n", Screen.Text);
			Assert.IsType<WelmeBex.Mobile.Applications.BluetoothLE.CBVehicleInterface>(OBD2Device.Current.Interface);
		}

		[Fact]
		public void JoiningAnotherWifiNetworkConnectsInAutomaticMode()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			PointAtAdapter(Adapter.Port);
			Tap("Configuration");
			Tap("Connection Mode");
			Tap("Automatic");
			SystemConfiguration.CaptiveNetwork.Join("WiFi_OBDII");
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n")), Screen.Text);
			SystemConfiguration.CaptiveNetwork.Join(null);
		}

		[Fact]
		public void SeveralEcusAnsweringAskWhichOneToUse()
		{
			var file = System.IO.Path.Combine(Home, "vehicle.json");
			// Each ECU answers 0100 and 010C. RPM is (A*256+B)/4, so 7E8 gives 0x1AF8/4 = 1726 and
			// 7E9 gives 0x0FA0/4 = 1000. Reading 1000 below shows that the chosen ECU 7E9 is the
			// one being used.
			System.IO.File.WriteAllText(file, "{ \"0100\": [\"7E8 06 41 00 98 18 80 01\", \"7E9 06 41 00 98 18 00 00\"], \"010C\": [\"7E8 04 41 0C 1A F8\", \"7E9 04 41 0C 0F A0\"] }");
			Start();
			AcceptStartupPrompts();
			StartAdapter(file);
			PointAtAdapter(Adapter.Port);
			Tap("Connect");
			Assert.True(Screen.WaitFor(s => s.Contains("** Select ECU For Engine **")), Screen.Text);
			Assert.Contains("Reading the PIDs the vehicle supports", Screen.Text);
			Tap("ECU 7E9");
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n")), Screen.Text);
			OBD2Device.Current.RequirePIDs(this, PIDs.EngineRpm);
			Assert.True(Screen.WaitFor(s => OBD2Device.Current.LatestValue(PIDs.EngineRpm) == 1000));
		}

		[Fact]
		public void ConnectingRegistersTheAdapterAndReportsTheVehicle()
		{
			var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			free.Start();
			var port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			var service = new WebServiceStandIn(port, System.IO.TextWriter.Null);
			try
			{
				Start();
				AcceptStartupPrompts();
				Foundation.NSUserDefaults.StandardUserDefaults.SetString("http://127.0.0.1:" + port + "/webservices/RegistrationService.asmx", "RegistrationServiceUrl");
				StartAdapter();
				Connect();
				Assert.True(Screen.WaitFor(s => service.Received.Count > 0), Screen.Text);
				Assert.Contains("<FirmwareId>ELM327 v1.5</FirmwareId>", service.Received[0]);
				Assert.Equal("1G1JC5444R7252367", VehicleManagementBase.Current.ActiveVehicle.VIN);
			}
			finally { service.Stop(); }
		}

		[Fact]
		public void StoppingTheAdapterOfAnIdleConnectionEndsItWithAMessage()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Connect();
			// No PIDs are requested, so the loss has to be detected on an idle link.
			Adapter.Stop();
			Assert.True(Screen.WaitFor(s => s.Contains("Connection Lost") && OBD2Device.Current.State == ConnectionStatus.Disconnected), Screen.Text);
		}
}
}
