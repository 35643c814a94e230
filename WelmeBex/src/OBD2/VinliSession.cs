using System;
using System.IO;
using System.Text;
using System.Threading;
using JaldeVel;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// The link to the vehicle through a Vinli device, as a byte stream to an ELM327: the session
	/// answers the AT set-up itself, as the device takes none, and sends each OBD request through the
	/// device's property subscription, returning its answer.
	/// </summary>
	public class VinliSession : LinkStream
	{
		private const int Timeout = 5000;

		private readonly VNLDeviceManager deviceManager;
		private readonly object gate = new object();
		private string request, answer;
		private bool linkDropped;
		private MemoryStream reply = new MemoryStream();

		/// <summary>
		/// The session of the last sign-in.
		/// </summary>
		public static VinliSession Current { get; set; }

		public VinliSession(VNLDeviceManager deviceManager, VNLDeviceObserver deviceObserver)
		{
			this.deviceManager = deviceManager;
			deviceObserver.OnUpdatedValue += (value, property) =>
			{
				lock (gate) if (property == request) { answer = value; Monitor.PulseAll(gate); }
			};
			deviceObserver.OnDisconnected += () =>
			{
				lock (gate) { linkDropped = true; Monitor.PulseAll(gate); }
			};
			deviceManager.DeviceObserver = deviceObserver;
			// Current is set before the scan, whose device may connect and release the waiting
			// connection at once.
			Current = this;
			deviceManager.ScanForDevices();
		}

		/// <summary>
		/// The value the keychain's access-token entry is seeded with for the key.
		/// </summary>
		public static string AddConnectionKey(string key)
		{
			return key;
		}

		/// <summary>
		/// Takes one request line; its answer is then read up to the prompt.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
			var line = Encoding.ASCII.GetString(buffer, offset, count).Trim();
			var text = !line.StartsWith("AT") ? Ask(line) : line == "ATZ" || line == "ATI" ? "ELM327 v1.5" : "OK";
			reply = new MemoryStream(Encoding.ASCII.GetBytes(text.Replace('\n', '\r') + "\r\r>"));
		}

		private string Ask(string property)
		{
			lock (gate)
			{
				request = property;
				answer = null;
				deviceManager.SubscribeToUpdatesForProperty(property);
				while (answer == null && !linkDropped && Monitor.Wait(gate, Timeout)) { }
				deviceManager.UnsubscribeFromUpdatesForProperty(property);
				request = null;
				if (answer != null) return answer;
				if (linkDropped) throw new IOException("The link to the Vinli device dropped.");
				throw new TimeoutException("No answer from the Vinli device to " + property);
			}
		}

		public override int Read(byte[] buffer, int offset, int count) => reply.Read(buffer, offset, count);

		/// <summary>
		/// Ends the link to the device; the user asked for it, so the observer is not told.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			deviceManager.DeviceObserver = null;
			deviceManager.UnsubscribeFromAllProperites();
			deviceManager.DisconnectPairedDevice();
			base.Dispose(disposing);
		}
	}
}
