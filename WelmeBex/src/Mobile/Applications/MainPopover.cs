using System;
using UIKit;
using WelmeBex.Mobile.Applications.Dictionary;
using WelmeBex.Mobile.Applications.Utilities;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	internal enum ApplicationTypes
	{
		OBDApp,
		VinCheckApp
	}

	/// <summary>
	/// What a screen reaches of the app's settings and connection: the current settings, the
	/// vehicle interface the connection uses and the connect buttons.
	/// </summary>
	internal class MainPopover
	{
		public MainPopover(UIViewController context)
		{
			Context = context;
		}

		public UIViewController Context { get; private set; }

		public ApplicationTypes ApplicationType => ApplicationTypes.OBDApp;

		public SiteSettings CurrentSettings => ApplicationMain.SettingsManager.Current;

		public VehicleInterface CurrentVehicleInterface
		{
			get { return OBD2Device.Current.Interface; }
			set { OBD2Device.Current.Interface = value; }
		}

		/// <summary>
		/// The connect buttons show the connection's state again.
		/// </summary>
		public void ToggleConnectButtons()
		{
			BVNavigationController.BroadcastOBDConnectionStateChangedEvent();
		}

		public void HandlePreferencesChanged(object sender, EventArgs e)
		{
			ToggleConnectButtons();
		}

		/// <summary>
		/// The bar takes the title colour of the current theme.
		/// </summary>
		public void ApplyForSettingsChanges(UINavigationBar navigationBar)
		{
			navigationBar.TintColor = Theme.HighlightColor.Color;
		}
	}
}
