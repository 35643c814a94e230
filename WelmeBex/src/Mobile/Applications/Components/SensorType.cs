/*
 * Enumerates sensor kinds; the accelerometer is the only one defined.
 */
namespace WelmeBex.Mobile.Applications.Components
{
	public enum SensorType
	{
		Accelerometer
	};
}
