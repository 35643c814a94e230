using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Foundation;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Components;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// The connection to the vehicle through the current interface: it opens the interface, sets
	/// the adapter up, finds the PIDs the vehicle supports and then polls the PIDs the open
	/// screens need. Its events are raised on the main thread; the two that an adapter helper
	/// waiting for its adapter follows are raised at once, so the wait ends before another attempt.
	/// It shows its progress and its failures through the app's communication error viewer.
	/// </summary>
	public class OBD2Device
	{
		private const int Timeout = 5000;

		private readonly object line = new object();
		private readonly Dictionary<object, PID[]> required = new Dictionary<object, PID[]>();
		private readonly Dictionary<PID, double> latest = new Dictionary<PID, double>();
		private readonly List<string> messages = new List<string>();
		private readonly HashSet<PID> unusable = new HashSet<PID>();
		private ConnectionStatus state;
		private int session;

		public static OBD2Device Current { get; internal set; } = new OBD2Device();

		public event EventHandler<ConnectionStateEventArgs> StateChanged;

		/// <summary>
		/// A connection could not be made, or was lost; the state is Disconnected again.
		/// </summary>
		public event EventHandler<ConnectionFailedEventArgs> ConnectionFailed;

		public event EventHandler<PIDFrameCompletedEventArgs> PIDFrameCompleted;

		/// <summary>
		/// An error of the app's own ended an attempt or a connection: one that is no failure of the
		/// link or the vehicle (those the viewer shows).
		/// </summary>
		public event EventHandler<Exception> Error;

		/// <summary>
		/// The connection was ended: by this app (a local event) or by the link (a remote one).
		/// </summary>
		public event EventHandler<ConnectionStatusDetailsEventArgs> ConnectionStatusDetailsChanged;

		/// <summary>
		/// A connection being made was cancelled.
		/// </summary>
		public event EventHandler<EventArgs> ConnectingCanceled;

		private static IDialogDisplay Viewer => StatusDisplay.Current?.DialogDisplay;

		/// <summary>
		/// The interface the connection goes through.
		/// </summary>
		public VehicleInterface Interface { get; set; }

		/// <summary>
		/// Asked, on the connection's thread, to choose when several ECUs answer; it returns when
		/// the choice is made.
		/// </summary>
		public Action<SelectedECUEventArgs> SelectEcu { get; set; }

		public EcuId SelectedEcu { get; private set; }

		public PID[] SupportedPIDs { get; private set; } = new PID[0];

		public string AdapterIdentity { get; private set; }

		public string AdapterDescription { get; private set; }

		/// <summary>
		/// The vehicle's answers to 0100, 0120...: the bit map of the 32 PIDs after each.
		/// </summary>
		public Dictionary<int, uint> SupportedPIDBitmaps { get; } = new Dictionary<int, uint>();

		/// <summary>
		/// Setting Disconnected ends the connection, or cancels one being made.
		/// </summary>
		public ConnectionStatus State
		{
			get { return state; }
			set { SetState(value, DetailCodes.DisconnectedDueToLocalEvent); }
		}

		private void SetState(ConnectionStatus value, DetailCodes detail)
		{
			var previous = state;
			state = value;
			if (value == ConnectionStatus.Disconnected)
			{
				Interlocked.Increment(ref session);
				Interface?.Disconnect();
				if (previous == ConnectionStatus.Connecting && detail == DetailCodes.DisconnectedDueToLocalEvent) ConnectingCanceled?.Invoke(this, EventArgs.Empty);
				if (previous != value) ConnectionStatusDetailsChanged?.Invoke(this, new ConnectionStatusDetailsEventArgs { ConnectionStatusDetails = new ConnectionStatusDetails { Status = value, DetailCode = detail } });
			}
			if (previous != value) Raise(StateChanged, new ConnectionStateEventArgs(previous, value));
		}

		public static void Disconnect()
		{
			Current.State = ConnectionStatus.Disconnected;
		}

		public static void BeginReceivingData()
		{
			var device = Current;
			device.State = ConnectionStatus.Connecting;
			var mySession = device.session;
			new Thread(() => device.Run(mySession)) { IsBackground = true, Name = "OBD2" }.Start();
		}

		/// <summary>
		/// The PIDs an owner (a screen) needs polled, until it releases them.
		/// </summary>
		public void RequirePIDs(object owner, params PID[] pids)
		{
			lock (required) required[owner] = pids;
		}

		public void ReleasePIDs(object owner)
		{
			lock (required) required.Remove(owner);
		}

		/// <summary>
		/// The last value read of a PID in this connection, if any.
		/// </summary>
		public double? LatestValue(PID pid)
		{
			double value;
			lock (latest) return latest.TryGetValue(pid, out value) ? value : (double?)null;
		}

		/// <summary>
		/// Sends one request to the vehicle and returns the answer lines of the selected ECU (or of
		/// all ECUs when none is selected).
		/// </summary>
		public List<ObdAnswerLine> Query(string request)
		{
			if (State != ConnectionStatus.Connected) throw new InvalidOperationException("Not connected to a vehicle.");
			return FromSelectedEcu(ObdAnswer.Parse(Send(request)));
		}

		private List<ObdAnswerLine> FromSelectedEcu(List<ObdAnswerLine> lines)
		{
			return SelectedEcu == null ? lines : lines.Where(l => l.Ecu.Equals(SelectedEcu)).ToList();
		}

		/// <summary>
		/// The latest requests sent to the adapter, each with its answer (or its failure).
		/// </summary>
		public string[] Messages()
		{
			lock (messages) return messages.ToArray();
		}

		private string Send(string request)
		{
			var vehicleInterface = Interface;
			if (vehicleInterface == null) throw new InvalidOperationException("No vehicle interface is chosen.");
			string answer = null;
			try
			{
				lock (line) return answer = vehicleInterface.SendCommand(request, Timeout);
			}
			finally
			{
				lock (messages)
				{
					messages.Add(DateTime.Now.ToString("HH:mm:ss.fff ") + request + " > " + (answer == null ? "(no answer)" : string.Join(" | ", answer.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))));
					if (messages.Count > 200) messages.RemoveAt(0);
				}
			}
		}

		private void Run(int mySession)
		{
			var vehicleInterface = Interface;
			try
			{
				if (vehicleInterface == null) throw new InvalidOperationException("No vehicle interface is chosen.");
				vehicleInterface.Connect();
				SetUp();
				if (mySession != session)
				{
					if (State == ConnectionStatus.Disconnected) vehicleInterface.Disconnect();
					return;
				}
				Viewer?.Dismiss(DialogId.ConnectionProgress);
				State = ConnectionStatus.Connected;
			}
			catch (Exception e)
			{
				if (mySession != session) return;
				Fail(e, false);
				return;
			}
			finally
			{
				// A failed or cancelled attempt takes its progress away, unless another attempt shows it now.
				if (State == ConnectionStatus.Disconnected) Viewer?.Dismiss(DialogId.ConnectionProgress);
			}
			try
			{
				while (mySession == session) Poll(mySession);
			}
			catch (Exception e)
			{
				if (mySession != session) return;
				Fail(e, true);
			}
		}

		/// <summary>
		/// Ends the attempt or the connection: a failure of the link or the vehicle goes to the viewer,
		/// any other error is raised as Error.
		/// </summary>
		private void Fail(Exception e, bool connectionLost)
		{
			SetState(ConnectionStatus.Disconnected, DetailCodes.DisconnectedDueToRemoteEvent);
			Raise(ConnectionFailed, new ConnectionFailedEventArgs(e, connectionLost));
			if (!(e is IOException || e is SocketException || e is TimeoutException || e is ObdAnswerException)) Raise(Error, e);
			else Viewer?.Show(connectionLost ? DialogId.CommunicationError : DialogId.ConnectionFailure, e.Message);
		}

		/// <summary>
		/// Resets the adapter, turns echo off and headers on, lets it find the protocol, and reads
		/// which PIDs the vehicle supports. The progress shows from here: opening an adapter
		/// through an SDK may show the SDK's own screens.
		/// </summary>
		private void SetUp()
		{
			Viewer?.Show(DialogId.ConnectionProgress, "Resetting the adapter");
			AdapterIdentity = Send("ATZ");
			AdapterDescription = Send("AT@1");
			foreach (var command in new[] { "ATE0", "ATL0", "ATH1" }) Send(command);
			SelectedEcu = null;
			lock (latest) latest.Clear();
			lock (unusable) unusable.Clear();
			Viewer?.SetMessage(DialogId.ConnectionProgress, "Finding the vehicle's protocol");
			Send("ATSP0");
			var answers = ObdAnswer.Parse(Send("0100")).Where(l => l.Bytes.Length >= 6 && l.Bytes[0] == 0x41 && l.Bytes[1] == 0).ToList();
			if (answers.Count == 0) throw new ObdAnswerException("no supported PIDs");
			Viewer?.SetMessage(DialogId.ConnectionProgress, "Reading the PIDs the vehicle supports");
			if (answers.Count > 1 && SelectEcu != null)
			{
				var args = new SelectedECUEventArgs("Engine", answers.Select(a => a.Ecu).ToArray());
				SelectEcu(args);
				SelectedEcu = args.SelectedECU;
			}
			SupportedPIDs = ReadSupportedPIDs(FromSelectedEcu(answers).FirstOrDefault() ?? answers[0]);
		}

		private PID[] ReadSupportedPIDs(ObdAnswerLine first)
		{
			var supported = new List<int>();
			var answer = first;
			SupportedPIDBitmaps.Clear();
			for (var range = 0; answer != null; range += 0x20)
			{
				SupportedPIDBitmaps[range] = (uint)(answer.Bytes[2] << 24 | answer.Bytes[3] << 16 | answer.Bytes[4] << 8 | answer.Bytes[5]);
				for (var bit = 0; bit < 32; bit++)
					if ((answer.Bytes[2 + bit / 8] & (0x80 >> (bit % 8))) != 0) supported.Add(range + bit + 1);
				answer = null;
				if (supported.Contains(range + 0x20) && range + 0x20 < 0xE0)
					answer = FromSelectedEcu(ObdAnswer.Parse(Send(string.Format("01{0:X2}", range + 0x20)))).FirstOrDefault(l => l.Bytes.Length >= 6);
			}
			return PIDs.All.Where(p => supported.Contains(p.Code)).ToArray();
		}

		/// <summary>
		/// One round: each needed PID the vehicle supports is read and decoded.
		/// </summary>
		private void Poll(int mySession)
		{
			PID[] wanted;
			lock (required) wanted = required.Values.SelectMany(p => p).Distinct().Where(SupportedPIDs.Contains).ToArray();
			if (wanted.Length == 0)
			{
				// Nothing to read: the adapter's voltage is asked now and then, so a link that
				// dropped is noticed.
				Thread.Sleep(1000);
				if (mySession == session) Send("ATRV");
				return;
			}
			var items = new List<PIDDataItem>();
			foreach (var pid in wanted)
			{
				List<ObdAnswerLine> lines;
				try { lines = FromSelectedEcu(ObdAnswer.Parse(Send(pid.Request))); }
				catch (ObdAnswerException e)
				{
					// An answer it cannot use is shown once for each PID in a connection.
					lock (unusable) if (!unusable.Add(pid)) continue;
					Viewer?.Show(DialogId.CommunicationError, e.Message);
					continue;
				}
				var answer = lines.FirstOrDefault(l => l.Bytes.Length >= 2 + pid.DataBytes && l.Bytes[0] == 0x40 + pid.Mode && l.Bytes[1] == pid.Code);
				if (answer != null) items.Add(new PIDDataItem(pid, pid.Decode(answer.Bytes.Skip(2).ToArray()), DateTime.Now));
			}
			lock (latest) foreach (var item in items) latest[item.PID] = item.Value;
			Raise(PIDFrameCompleted, new PIDFrameCompletedEventArgs(items.ToArray()));
			Thread.Sleep(100);
		}

		private void Raise<T>(EventHandler<T> handler, T args)
		{
			if (handler != null) MainThread.Post(() => handler(this, args));
		}
	}

	public class ConnectionFailedEventArgs : EventArgs
	{
		public ConnectionFailedEventArgs(Exception error, bool connectionLost)
		{
			Error = error;
			ConnectionLost = connectionLost;
		}

		public Exception Error { get; private set; }

		/// <summary>
		/// True when a connection that was made broke off.
		/// </summary>
		public bool ConnectionLost { get; private set; }
	}
}
