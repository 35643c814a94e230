// Stand-in for the device side of the native Vinli SDK: the device in reach is the OBD-II adapter at the host and port it is told; the device manager keeps a TCP link to it and polls the properties (OBD-II requests) subscribed to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Foundation;
using ObjCRuntime;

namespace JaldeVel.Native
{
	[Register("VNLDeviceManager")]
	public class DeviceManager : NativeObject
	{
		/// <summary>Stand-in: the device in reach is the adapter listening at this host and port; with no host, none is in reach.</summary>
		public static string AdapterHost;
		public static int AdapterPort;
		public static int PollMilliseconds = 200;
		internal static readonly Dictionary<string, string> Keychain = new Dictionary<string, string>();
		static string clientId;

		readonly List<string> properties = new List<string>();
		Device device;

		[Export("initializeWithClientId:")] public static void InitializeWithClientId(string id) => clientId = id;

		[Export("deviceManagerWithSession:")]
		public static NativeObject DeviceManagerWithSession(NativeObject session)
		{
			var manager = New("VNLDeviceManager");
			manager["session"] = session;
			manager["accessToken"] = session?["accessToken"];
			return manager;
		}

		[Export("stm_storeAccessTokenInKeychain:key:")]
		public void StoreAccessTokenInKeychain(bool store, string key) { if (store) lock (Keychain) Keychain[key] = this["accessToken"]?.ToString(); }

		[Export("scanForDevices")] public void ScanForDevices() => new Thread(Run) { IsBackground = true }.Start();
		[Export("stopScanningForDevices")] public void StopScanningForDevices() => Tell("deviceManagerDidStopScanningForDevices:", this);
		[Export("disconnectPairedDevice")] public void DisconnectPairedDevice() { var d = device; device = null; d?.Close(); }
		[Export("subscribeToUpdatesForProperty:")] public void Subscribe(string property) { lock (properties) if (!properties.Contains(property)) properties.Add(property); }
		[Export("subscribeToUpdatesForProperties:")] public void Subscribe(NSArray list) { foreach (var p in list.Items) Subscribe(p.ToString()); }
		[Export("unsubscribeFromUpdatesForProperty:")] public void Unsubscribe(string property) { lock (properties) properties.Remove(property); }
		[Export("unsubscribeFromAllProperites")] public void UnsubscribeAll() { lock (properties) properties.Clear(); }

		[Export("clearDeviceTroubleCodes")]
		public void ClearDeviceTroubleCodes()
		{
			var d = device;
			if (d == null) return;
			d.Request("04");
			Tell("device:didUpdateTroubleCodes:", d, d.Request("03").Split('\n').Select(l => (NSObject)new NSString(l)).ToArray());
		}

		/// <summary>Finds the device in reach, links to it, then polls the subscribed properties until the link drops or is cut.</summary>
		void Run()
		{
			Tell("deviceManagerDidStartScanningForDevices:", this);
			if (AdapterHost == null) return;
			var d = (Device)New("VNLDevice");
			Tell("deviceManager:didDiscoverDevice:", this, d);
			try { d.Connect(AdapterHost, AdapterPort); }
			catch (SocketException e)
			{
				Tell("deviceManager:failedToConnectDevice:withError:", this, d, new NSError(new NSString("NSPOSIXErrorDomain"), (int)e.SocketErrorCode) { LocalizedDescription = e.Message });
				return;
			}
			device = d;
			CloudService.Add(New("VLDevice"), (this["session"] as NativeObject)?["userId"]?.ToString());
			Tell("deviceManager:didConnectDevice:", this, d);
			try
			{
				while (device == d && d.Alive)
				{
					string[] list;
					lock (properties) list = properties.ToArray();
					foreach (var p in list)
					{
						var answer = d.Request(p);
						var pid = New("VNLPID");
						pid["dataHexString"] = answer;
						Tell("device:updatedPid:forProperty:", d, pid, p);
						Tell("device:updatedValue:forProperty:", d, new NSString(answer), p);
					}
					Thread.Sleep(PollMilliseconds);
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
			if (device == d) device = null;
			d.Close();
			Tell("deviceManager:didDisconnectDevice:", this, d);
		}

		void Tell(string selector, params object[] args) { if (this["deviceObserver"] != null) Runtime.Send(this["deviceObserver"], selector, args); }
	}

	[Register("VNLDevice")]
	public class Device : NativeObject
	{
		TcpClient client;

		internal void Connect(string host, int port) => client = new TcpClient(host, port);
		internal bool Alive => !(client.Client.Poll(0, SelectMode.SelectRead) && client.Available == 0);
		internal void Close() => client?.Close();

		/// <summary>Sends a request to the adapter and reads its answer up to the prompt.</summary>
		internal string Request(string request)
		{
			lock (this)
			{
				var stream = client.GetStream();
				var bytes = Encoding.ASCII.GetBytes(request + "\r");
				stream.Write(bytes, 0, bytes.Length);
				var answer = new StringBuilder();
				for (int c; (c = stream.ReadByte()) != '>'; answer.Append((char)c))
					if (c < 0) throw new IOException("The link to the device dropped.");
				return string.Join("\n", answer.ToString().Split('\r', StringSplitOptions.RemoveEmptyEntries));
			}
		}
	}

	/// <summary>The device picker: Continue picks the first device listed and tells the delegate.</summary>
	[Register("VNLDevicePickerViewController")]
	public class DevicePicker : NativeObject
	{
		[Export("onContinueButton:")]
		public void OnContinueButton(object sender)
		{
			var device = (this["devices"] as NSArray)?.Items.FirstOrDefault();
			if (device != null && this["delegate"] != null) Runtime.Send(this["delegate"], "devicePicker:didSelectDevice:", this, device);
		}
	}

	[Register("VNLDevicePickerTableViewCell")]
	public class DevicePickerCell : NativeObject
	{
		[Export("showBluetoothView:")] public void ShowBluetoothView(bool show) { if (this["bluetoothView"] is UIKit.UIView view) view.Hidden = !show; }
	}
}
