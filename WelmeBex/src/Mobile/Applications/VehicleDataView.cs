using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A screen that shows what it reads from the connected vehicle: it reads when it loads and each
	/// time the connection is made, and without a connection it says so. The menu shows the Root in
	/// a controller of its own, so the Root is filled in place.
	/// </summary>
	public abstract class VehicleDataView : BaseDialogViewController
	{
		// The screen of each kind loaded last follows the connection; the menu and the tab bar
		// never show two of a kind at once.
		private static readonly Dictionary<Type, VehicleDataView> shown = new Dictionary<Type, VehicleDataView>();

		protected VehicleDataView(string title, UIImage image, UIImage selectedImage)
		{
			Title = title;
			TabBarItem = new UITabBarItem(title, image, selectedImage);
		}

		/// <summary>
		/// Reads from the vehicle and decodes; runs off the main thread.
		/// </summary>
		protected abstract IEnumerable<Section> Read();

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			Root = new RootElement(Title);
			shown[GetType()] = this;
			OBD2Device.Current.StateChanged += (sender, e) => { if (shown[GetType()] == this) refresh(); };
			refresh();
		}

		/// <summary>
		/// The items of a service the vehicle supports, from its answers to the requests 00, 20,
		/// 40... below the given item, each a bit map of the 32 items after it.
		/// </summary>
		protected static List<int> Supported(int service, int below)
		{
			var supported = new List<int>();
			for (var range = 0; range < below && (range == 0 || supported.Contains(range)); range += 0x20)
			{
				var map = DiagnosticAnswers.Data(OBD2Device.Current.Query(string.Format("{0:X2}{1:X2}", service, range)), service, range, 2);
				for (var bit = 0; bit < 32 && bit / 8 < map.Length; bit++)
					if ((map[bit / 8] & (0x80 >> (bit % 8))) != 0) supported.Add(range + bit + 1);
			}
			return supported;
		}

		private void refresh()
		{
			if (OBD2Device.Current.State != ConnectionStatus.Connected)
			{
				show(new Section { new StyledStringElement(Strings.NotConnectedToVehicle) });
				return;
			}
			show(new Section { new StyledStringElement(Strings.ReadingFromVehicle) });
			new Thread(() =>
			{
				Section[] sections;
				try { sections = Read().ToArray(); }
				catch (Exception e) { sections = new[] { new Section { new StyledStringElement(e is ObdAnswerException ? Strings.NotReported : e.Message) } }; }
				BeginInvokeOnMainThread(() => { if (OBD2Device.Current.State == ConnectionStatus.Connected) show(sections); });
			}) { IsBackground = true }.Start();
		}

		private void show(params Section[] sections)
		{
			Root.Clear();
			Root.Add(sections);
		}
	}
}
