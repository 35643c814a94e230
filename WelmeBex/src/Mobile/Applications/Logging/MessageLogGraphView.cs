using System.Linq;
using MonoTouch.Dialog;
using WelmeBex.OBD2;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mobile.Applications.Logging
{
	/// <summary>
	/// The message log: the latest requests sent to the adapter, each with its answer.
	/// </summary>
	public class MessageLogGraphView
	{
		private const int Shown = 50;

		public RootElement CreateMainElement(Vehicle vehicle)
		{
			var messages = OBD2Device.Current.Messages();
			var section = new Section(vehicle.VIN, messages.Length == 0 ? "No messages yet." : null);
			foreach (var message in messages.Skip(messages.Length - System.Math.Min(Shown, messages.Length))) section.Add(new StyledMultilineElement(message));
			return new RootElement("Messages") { section };
		}
	}
}
