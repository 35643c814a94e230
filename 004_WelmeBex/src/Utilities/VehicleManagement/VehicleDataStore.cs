using WelmeBex.OBD2.Logging;

namespace WelmeBex.Utilities.VehicleManagement
{
	/// <summary>
	/// What the app keeps of a vehicle while it runs.
	/// </summary>
	public class VehicleDataStore
	{
		public TripMeters TripMeters { get; } = new TripMeters();
	}
}
