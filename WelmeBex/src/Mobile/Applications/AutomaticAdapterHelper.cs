/*
 * Opens an External Accessory session to an attached adapter through the ALAccessory SDK, and lets
 * a caller block until that session arrives or the connection is given up. BeginConnectToAdapter
 * resets the state and starts the SDK, and WaitForConnect then blocks on connectEvent. The event
 * is released by the app-authenticated callback, which stores the session, by the scan tool
 * reporting a local or remote disconnect, or by a canceled connect. Whichever of these comes first
 * takes and disposes the event; a timeout disposes it instead. The single instance subscribes to
 * the scan tool's events when it is first created.
 */
using System;
using Foundation;
using ExternalAccessory;
using AutomaticAdapter;
using GarleLor;
using System.Threading;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Contexts;

namespace WelmeBex.Mobile.Applications
{
	public class AutomaticAdapterHelper : IExternalAccessorySession
	{
		/// <summary>
		/// Passed to OpenSession as the app's client id.
		/// </summary>
		const string ClientID = "YOUR_AUTOMATIC_CLIENT_ID";
		const string ClientSecret = "YOUR_AUTOMATIC_CLIENT_SECRET";

		/// <summary>
		/// Created by BeginConnectToAdapter and set to null by whichever of signalMutex or
		/// disposeConnectEventIfTimeout runs first, so null means no connect is pending.
		/// </summary>
		ManualResetEvent connectEvent;

		EAAccessory accessory = null;
		EASession eaSession = null;
		/// <summary>
		/// Set after a canceled connect has released the waiter; while it is set, signalMutex and
		/// disposeConnectEventIfTimeout leave connectEvent alone. BeginConnectToAdapter,
		/// WaitForConnect and a successful signal clear it.
		/// </summary>
		bool connectingCanceled = false;


		/// <summary>
		/// Private, so the only instance comes from Instance. The subscriptions need
		/// MainApplicationActivity.ScanTool to be set before Instance is first read, and this class
		/// never detaches them.
		/// </summary>
		private AutomaticAdapterHelper()
		{
			MainApplicationActivity.ScanTool.ConnectionStatusDetailsChanged += ScanTool_ConnectionStatusDetailsChanged;
			MainApplicationActivity.ScanTool.ConnectingCanceled += ScanTool_ConnectingCanceled;
		}

		static AutomaticAdapterHelper _instance = null;
		public static AutomaticAdapterHelper Instance {
			get {
				// Built on the first read and reused after that.
				return _instance ?? (_instance = new AutomaticAdapterHelper());
			}
		}

		public bool IsSessionActive {
			get {
				// Stays true from the app-authenticated callback until the next
				// BeginConnectToAdapter resets it.
				return eaSession != null;
			}
		}

		NSInputStream iStream = null;
		NSOutputStream oStream = null;

		public NSInputStream InputStream
		{
			get { return eaSession == null ? null : eaSession.InputStream; }
			private set
			{
				iStream = value;
			}
		}

		public NSOutputStream OutputStream
		{
			get { return eaSession == null ? null : eaSession.OutputStream; }
			private set
			{
				oStream = value;
			}
		}

		public static bool IsAutomaticAdapterAccessoryConnected {
			get { 
				// Any connected external accessory counts; a null or empty list means none.
				var adapterDevices = EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories;
				return adapterDevices != null && adapterDevices.Length > 0;
			}
		}

		/// <summary>
		/// Opens the session on the attached accessory: the SDK tells the authorisation status, then
		/// hands over the session once the app is authenticated, through the callbacks given here.
		/// </summary>
		public void BeginConnectToAdapter()
		{
			connectingCanceled = false;
			connectEvent = new ManualResetEvent(false);
			// Cleared first, so IsSessionActive stays false until the app-authenticated callback
			// stores a new session.
			eaSession = null;
			// The first connected accessory is used; with none, null is passed to OpenSession.
			accessory = IsAutomaticAdapterAccessoryConnected ? EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories[0] : null;
			// The authorization callback only logs; the app-authenticated callback stores the
			// session and releases WaitForConnect.
			ALAccessory.SharedALAccessory.OpenSession(accessory, ClientID, OnALAccessoryOnAuthorizationStatus, OnALAccessoryOnAppAuthenticated);
		}

		/// <summary>
		/// Blocks for up to timeout milliseconds (30 s by default) and returns whether or not the
		/// session arrived; IsSessionActive tells the outcome. With no pending event it returns at
		/// once.
		/// </summary>
		public void WaitForConnect(int timeout = 30000)
		{
			connectingCanceled = false;
			connectEvent?.WaitOne(timeout);
			// After a timeout the event is still held here and gets disposed; after a signal it is
			// already null and nothing happens.
			disposeConnectEventIfTimeout ();
		}

		/// <summary>
		/// Skipped after a cancel, when ScanTool_ConnectingCanceled has already released and
		/// disposed the event.
		/// </summary>
		void disposeConnectEventIfTimeout()
		{
			if (!connectingCanceled && connectEvent != null) {
				connectEvent.WaitOne(millisecondsTimeout: 1);
				connectEvent.Dispose ();
				connectEvent = null;
			}
		}

		/// <summary>
		/// A null accessory, or any missing value, prints as Nil.
		/// </summary>
		static void PrintAccessoryInfoToDebugLog(EAAccessory access)
		{
			string accessName = access == null ? "Nil" : (access.Name?? "Nil");
			string accessManufacturer = access == null ? "Nil" : (access.Manufacturer?? "Nil");
			string accessModelNumber = access == null ? "Nil" : (access.ModelNumber?? "Nil");
			string accessSerialNumber = access == null ? "Nil" : (access.SerialNumber?? "Nil");
			string accessFirmwareRevision = access == null ? "Nil" : (access.FirmwareRevision?? "Nil");
			string accessHardwareRevision = access == null ? "Nil" : (access.HardwareRevision?? "Nil");
			string accessProtocolsString = access == null ? "Nil" : (access.ProtocolStrings == null ? "Nil" : string.Join(",", access.ProtocolStrings));
			string accessConnected = access == null ? "Nil" : access.Connected.ToString ();
			Console.WriteLine(
					"Accessory\n" +
							"\tName: " + accessName + "\n" +
							"\tManufacturer: " + accessManufacturer + "\n" +
							"\tModel Number: " + accessModelNumber + "\n" +
							"\tSerial Number: " + accessSerialNumber + "\n" +
							"\tFirmware Revision: " + accessFirmwareRevision + "\n" +
							"\tHardware Revision: " + accessHardwareRevision + "\n" +
							"\tProtocol Strings: " + accessProtocolsString + "\n" +
							"\tConnected: " + accessConnected
			);
		}

		private void signalMutex()
		{
			// Taken and cleared in one step: a second signal finds no event, nor does the waiter it wakes.
			var signalled = connectingCanceled ? null : Interlocked.Exchange(ref connectEvent, null);
			if (signalled != null) {
				signalled.Set();
				signalled.Dispose ();
				connectingCanceled = false;
			}
		}

		static void OnALAccessoryOnAppAuthenticated(EASession session, string greeting)
		{
			Console.WriteLine ("OnALAccessoryOnAppAuthenticated -->");
			Console.WriteLine("greeting:" + greeting);
			Instance.eaSession = session;
			Instance.signalMutex ();
			Console.WriteLine ("<-- OnALAccessoryOnAppAuthenticated");
		}

		/// <summary>
		/// Only logs the SDK's verdict; it neither stores a session nor releases the waiter.
		/// </summary>
		static void OnALAccessoryOnAuthorizationStatus(ALAuthStatus authStatus, NSError error)
		{
			Console.WriteLine ("OnALAccessoryOnAuthorizationStatus -->");
			if (authStatus == ALAuthStatus.Valid)
			{
				Console.WriteLine("--->>> Valid Authorisation \n issuer: " + AutomaticAdapter.ALAccessory.SharedALAccessory.CertificateIssuer +
						"\n" + "ExpirationDate: " + AutomaticAdapter.ALAccessory.SharedALAccessory.CertificateExpiration.ToString ());
			}
			else
			{
				Console.WriteLine("--->>> InValid Authorisation ##\n StatusCode: " +
						authStatus.ToString () + "\n" + "Error Description:\n" +
						error.LocalizedDescription);
			}
			Console.WriteLine ("<-- OnALAccessoryOnAuthorizationStatus");
		}

		/// <summary>
		/// Returns early for a disconnected accessory. An accessory whose UsesALAccessoryProtocol
		/// and SupportsApplicationLayerAccess are both 0 is logged, and the system Bluetooth
		/// accessory picker is shown with no filter; a picker error is logged by its code.
		/// </summary>
		static void OnALAccessoryOnAdapterAuthorized(EAAccessory accessory, string clientID, ALAccessoryOnAuthorizationStatus statusCallback)
		{
			Console.WriteLine ("OnALAccessoryOnAdapterAuthorized -->");

			if (!accessory.Connected) {
				Console.WriteLine("---> OnALAccessoryOnAdapterAuthorized() Device disconneted");
				return;
			}

			if ((0 == accessory.UsesALAccessoryProtocol) && (0 == accessory.SupportsApplicationLayerAccess)) {
				PrintAccessoryInfoToDebugLog(accessory);
				ExternalAccessory.EAAccessoryManager.SharedAccessoryManager.ShowBluetoothAccessoryPicker(
						null,
						(error) => { 
						if (null!= error)
						{
							Console.WriteLine("Cant call due to Code error:" + error.Code );
						}
						});
				return;
			}

			Console.WriteLine ("<-- OnALAccessoryOnAdapterAuthorized");
		}

		/// <summary>
		/// Logs the same way as OnALAccessoryOnAuthorizationStatus, under its own markers.
		/// </summary>
		static void OnALAutomaticAdapterOnAuthorizationStatus(ALAuthStatus authStatus, NSError error)
		{
			Console.WriteLine ("OnALAutomaticAdapterOnAuthorizationStatus -->");
			if (authStatus == ALAuthStatus.Valid)
			{
				Console.WriteLine("--->>> Valid Authorisation \n issuer: " + AutomaticAdapter.ALAccessory.SharedALAccessory.CertificateIssuer +
						"\n" + "ExpirationDate: " + AutomaticAdapter.ALAccessory.SharedALAccessory.CertificateExpiration.ToString ());
			}
			else
			{
				Console.WriteLine("--->>> InValid Authorisation ##\n StatusCode: " +
						authStatus.ToString () + "\n" + "Error Description:\n" +
						error.LocalizedDescription);
			}
			Console.WriteLine ("<-- OnALAutomaticAdapterOnAuthorizationStatus");
		}

		/// <summary>
		/// Only a disconnect caused by a local or remote event releases the waiter; other
		/// disconnect detail codes and every other status are ignored.
		/// </summary>
		private void ScanTool_ConnectionStatusDetailsChanged(object sender, WelmeBex.OBD2.ConnectionStatusDetailsEventArgs e)
		{
			if (e.ConnectionStatusDetails.Status == WelmeBex.OBD2.ConnectionStatus.Disconnected) {
				switch (e.ConnectionStatusDetails.DetailCode) {
					case WelmeBex.OBD2.DetailCodes.DisconnectedDueToLocalEvent:
					case WelmeBex.OBD2.DetailCodes.DisconnectedDueToRemoteEvent:
						signalMutex ();
						break;
				}
			}
		}

		private void ScanTool_ConnectingCanceled(object sender, EventArgs e)
		{
			// The waiter is released before the flag is set: with the flag set, signalMutex
			// would not signal.
			signalMutex ();
			connectingCanceled = true;
		}

		/// <summary>
		/// Follows the scan tool's connection, not the accessory session, and is false when there
		/// is no scan tool.
		/// </summary>
		public bool IsOpen {
			get {
				if (MainApplicationActivity.ScanTool != null) {
					return MainApplicationActivity.ScanTool.IsConnected;
				} else {
					return false;
				}
			}
		}

        public void Close()
        {
            //Stop Scan Tool Operations (mileage test, DTC read, clear, etc) and shutdown the Scan Tool session
            MainApplicationActivity.ScanTool.EndSession();
            MainApplicationActivity.ScanTool.UnsessionizeDevice();
        }
	}
}
