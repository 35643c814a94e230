using System.Linq;
using UIKit;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.OBD2;
using Xunit;

namespace WelmeBex.Tests
{
	public class AdaptersTests : ScreenTest
	{
		/// <summary>
		/// Chooses the interface type on the Configuration page, with the adapter stand-in at the
		/// communication preferences' host and port.
		/// </summary>
		void Choose(string type, bool listening = true)
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			if (!listening) Adapter.Stop();
			Preferences.SetPreference(TcpIpVehicleInterface.HostPreference, "127.0.0.1");
			Preferences.SetPreference(TcpIpVehicleInterface.PortPreference, Adapter.Port.ToString());
			Tap("Configuration");
			Tap("Interface Type");
			Tap(type);
		}

		/// <summary>
		/// Chooses Vinli, signs in on the SDK's page and waits for the connection.
		/// </summary>
		void SignInToVinli()
		{
			Choose("Vinli");
			Assert.True(Screen.WaitFor(s => s.Contains("Sign In")), Screen.Text);
			Type("E-mail", "driver@example.com");
			Type("Password", "secret");
			Tap("Sign In");
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n")), Screen.Text);
		}

		static bool Reads(PID pid, double value) => Screen.WaitFor(s => OBD2Device.Current.LatestValue(pid) == value);

		// B5: choosing Vinli connects: the user signs in, the device links up, and the vehicle's answers come through it.
		[Fact]
		public void VinliSignsInAndReadsTheVehicleThroughTheDevice()
		{
			SignInToVinli();
			OBD2Device.Current.RequirePIDs(this, PIDs.EngineRpm);
			Assert.True(Reads(PIDs.EngineRpm, 1726));
			Assert.DoesNotContain("ATZ", Adapter.Requests);
		}

		// B4: with External Accessory, Connect opens the accessory's session and the app talks to the adapter through its streams.
		[Fact]
		public void ExternalAccessoryTalksToTheAdapterThroughTheSession()
		{
			Choose("ExternalAccessory");
			Connect();
			Assert.IsType<ExternalAccessoryVehicleInterface>(OBD2Device.Current.Interface);
			Assert.True(AutomaticAdapterHelper.Instance.IsSessionActive);
			OBD2Device.Current.RequirePIDs(this, PIDs.EngineRpm);
			Assert.True(Reads(PIDs.EngineRpm, 1726));
		}

		[Fact]
		public void ACancelledSignInIsAFailedConnection()
		{
			Choose("Vinli");
			Assert.True(Screen.WaitFor(s => s.Contains("Sign In")), Screen.Text);
			Tap("Cancel");
			Assert.True(Screen.WaitFor(s => s.Contains("Not signed in to Vinli")), Screen.Text);
			Assert.Equal(ConnectionStatus.Disconnected, OBD2Device.Current.State);
			Assert.Empty(Adapter.Requests);
		}

		[Fact]
		public void ADroppedVinliLinkIsToldAndEndsTheConnection()
		{
			SignInToVinli();
			OBD2Device.Current.RequirePIDs(this, PIDs.EngineRpm);
			Adapter.Stop();
			Assert.True(Screen.WaitFor(s => s.Contains("Connection is offline") && OBD2Device.Current.State == ConnectionStatus.Disconnected), Screen.Text);
		}

		[Fact]
		public void AConnectAfterACancelConnectsAtOnce()
		{
			Choose("ExternalAccessory", listening: false);
			var settingsConnect = "tap " + System.Text.RegularExpressions.Regex.Matches(Screen.Text, @"\[(\d+)\] Connect\n").Last().Groups[1].Value;
			Screen.Do(settingsConnect);
			Assert.False(Screen.WaitFor(s => !s.Contains("] Connecting\n"), 500), Screen.Text);
			Screen.Do(settingsConnect);
			StartAdapter();
			PointAtAdapter(Adapter.Port);
			Screen.Do(settingsConnect);
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n")), Screen.Text);
		}

		[Fact]
		public void AnAccessoryWaitThatTimesOutIsAFailedConnection()
		{
			Choose("ExternalAccessory");
			Adapter.Stop();
			((ExternalAccessoryVehicleInterface)OBD2Device.Current.Interface).ConnectTimeout = 500;
			Tap("Connect");
			Assert.True(Screen.WaitFor(s => s.Contains("did not connect")), Screen.Text);
			Assert.False(AutomaticAdapterHelper.Instance.IsSessionActive);
		}

		[Fact]
		public void AVinliSignInWaitsForTheDeviceToLinkUp()
		{
			Choose("Vinli");
			Assert.True(Screen.WaitFor(s => s.Contains("Sign In")), Screen.Text);
			Type("E-mail", "driver@example.com");
			Type("Password", "secret");
			// The device links up once it joins the SDK's cloud, which is held here for a second.
			var cloud = typeof(JaldeVel.Native.CloudService).GetField("store", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
			lock (cloud)
			{
				Tap("Sign In");
				Assert.False(Screen.WaitFor(s => s.Contains("Resetting the adapter"), 1000), Screen.Text);
			}
			Assert.True(Screen.WaitFor(s => s.Contains("] Connected\n")), Screen.Text);
		}
	}
}
