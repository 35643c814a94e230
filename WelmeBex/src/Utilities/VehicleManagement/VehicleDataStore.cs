using WelmeBex.OBD2.Logging;

namespace WelmeBex.Utilities.VehicleManagement
{
	/// <summary>
	/// What the app keeps of a vehicle: its trip meters in the trip statistics' folder.
	/// </summary>
	public class VehicleDataStore
	{
		public VehicleDataStore(string vin)
		{
			TripMeters = new TripMeters(Mobile.Applications.Components.TripStatisticsHost.Instance.FileOf(vin));
		}

		public TripMeters TripMeters { get; }
	}
}
