using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WelmeBex.Mobile.Applications.Shared;
using WelmeBex.Utilities;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// The app's one instance of each application kind.
	/// </summary>
	public class VehicleApp
	{
		private static readonly Dictionary<Type, VehicleApp> singletons = new Dictionary<Type, VehicleApp>();

		public static T GetSingleton<T>() where T : VehicleApp, new()
		{
			lock (singletons)
			{
				VehicleApp app;
				if (!singletons.TryGetValue(typeof(T), out app)) singletons[typeof(T)] = app = new T();
				return (T)app;
			}
		}
	}

	/// <summary>
	/// The OBD-II application: the reads it makes at once, and the enhanced PIDs the vehicle supports.
	/// </summary>
	public class OBD2VehicleApp : VehicleApp
	{
		public static OBD2VehicleApp Singleton => GetSingleton<OBD2VehicleApp>();

		public Logger Logger { get; } = new Logger();

		private int immediateReadRequestCount;

		/// <summary>
		/// Reads being made at once, outside the polling.
		/// </summary>
		public int ImmediateReadRequestCount => immediateReadRequestCount;

		/// <summary>
		/// The enhanced (mode 22) PIDs the vehicle answered in the last scan.
		/// </summary>
		public List<int> SupportedEnhancedPids { get; } = new List<int>();

		/// <summary>
		/// Asks the vehicle for each enhanced PID of the range; those it answers are supported. The scan
		/// ends early if the connection goes.
		/// </summary>
		public void ProcessSupportedEnhancedDiagnosticPids(SupportedPidsProgress progress)
		{
			var supported = new List<int>();
			System.Threading.Interlocked.Increment(ref immediateReadRequestCount);
			try
			{
				for (progress.Current = progress.First; progress.Current <= progress.Last; progress.Current++)
				{
					try
					{
						if (OBD2Device.Current.Query(string.Format(CultureInfo.InvariantCulture, "22{0:X4}", progress.Current)).Any(l => l.Bytes.Length > 0 && l.Bytes[0] == 0x62))
							supported.Add(progress.Current);
					}
					catch (ObdAnswerException) { }
				}
			}
			catch (InvalidOperationException) { }
			finally { System.Threading.Interlocked.Decrement(ref immediateReadRequestCount); }
			lock (SupportedEnhancedPids)
			{
				SupportedEnhancedPids.Clear();
				SupportedEnhancedPids.AddRange(supported);
			}
		}

		public void PopViewController(bool animated)
		{
			OBD2ApplicationBase.Instance.NavigationController?.PopViewController(animated);
		}
	}

	/// <summary>
	/// The range of PIDs a scan goes through, and where it is.
	/// </summary>
	public class SupportedPidsProgress
	{
		public SupportedPidsProgress(int first, int last)
		{
			First = first;
			Last = last;
		}

		public int First { get; private set; }
		public int Last { get; private set; }
		public int Current { get; set; }
	}

	public enum OBD2InterfaceState
	{
		Closed,
		Opening,
		Ready
	}

	/// <summary>
	/// The state of the interface to the vehicle.
	/// </summary>
	public static class InterfaceManager
	{
		public static OBD2InterfaceState InterfaceState =>
			OBD2Device.Current.State == ConnectionStatus.Connected ? OBD2InterfaceState.Ready
			: OBD2Device.Current.State == ConnectionStatus.Connecting ? OBD2InterfaceState.Opening : OBD2InterfaceState.Closed;
	}

	public enum AccessState
	{
		Available,
		Busy
	}

	/// <summary>
	/// Whether the interface is free for a long operation, such as a PID scan.
	/// </summary>
	public static class ObdCommunications
	{
		public static AccessState InterfaceStateAccess { get; set; }
	}
}
