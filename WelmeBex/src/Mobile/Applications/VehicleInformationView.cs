using System.Collections.Generic;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The identification the vehicle reports (mode 09): VIN (02), calibration IDs (04),
	/// calibration verification numbers (06) and ECU name (0A); an item it does not answer is shown
	/// as not reported.
	/// </summary>
	public class VehicleInformationView : VehicleDataView
	{
		private static readonly int[] items = { 0x02, 0x04, 0x06, 0x0A };
		private static readonly string[] captions = { Strings.VIN, Strings.CalibrationIds, Strings.CalibrationVerificationNumbers, Strings.EcuName };

		public VehicleInformationView() : base(Strings.VehicleInformation, ImageLoader.Tabs.Monitors.VehicleInformation, ImageLoader.Tabs.Monitors.VehicleInformationSelected) { }

		protected override IEnumerable<Section> Read()
		{
			var section = new Section();
			for (var i = 0; i < items.Length; i++)
			{
				string text;
				try { text = DiagnosticAnswers.Identification(OBD2Device.Current.Query(string.Format("09{0:X2}", items[i])), items[i]); }
				catch (ObdAnswerException) { text = null; }
				section.Add(new StyledStringElement(captions[i], string.IsNullOrEmpty(text) ? Strings.NotReported : text));
			}
			return new[] { section };
		}
	}
}
