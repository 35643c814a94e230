using System;
using System.IO;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.OBD2;
using WelmeBex.Utilities.FileManagement;

namespace WelmeBex.Mobile.Applications.Dictionary
{
	/// <summary>
	/// The settings of this installation: which interface talks to the adapter and how, kept in
	/// the preferences; it builds the settings dialog.
	/// </summary>
	internal class SiteSettings
	{
		public event EventHandler<InterfaceCommunicationTypeEventArgs> InterfaceCommunicationTypeChanged;
		public event EventHandler<ConnectionModeEventArgs> ConnectionModeChanged;
		public event EventHandler SettingsHaveChanged;
		public event Action PreferencesImported;

		public InterfaceCommunicationType InterfaceCommunicationType
		{
			get { return Preferences.GetEnumPreference("InterfaceCommunicationType", InterfaceCommunicationType.TcpIp); }
			set
			{
				Preferences.SetEnumPreference("InterfaceCommunicationType", value);
				if (InterfaceCommunicationTypeChanged != null) InterfaceCommunicationTypeChanged(this, new InterfaceCommunicationTypeEventArgs(value));
			}
		}

		public ConnectionMode ConnectionMode
		{
			get { return Preferences.GetEnumPreference("ConnectionMode", ConnectionMode.Manual); }
			set
			{
				Preferences.SetEnumPreference("ConnectionMode", value);
				if (ConnectionModeChanged != null) ConnectionModeChanged(this, new ConnectionModeEventArgs(value));
			}
		}

		public bool ConnectOnStart
		{
			get { return Preferences.GetPreference("ConnectOnStart", "False") == "True"; }
			set { Preferences.SetPreference("ConnectOnStart", value.ToString()); }
		}

		public string LastBluetoothLEPeripheralID
		{
			get { return Preferences.GetPreference("LastBluetoothLEPeripheralID", null); }
			set { Preferences.SetPreference("LastBluetoothLEPeripheralID", value); }
		}

		public string CurrentSettingsImportFolder => Path.Combine(AppDirectories.Documents, "Settings", "Import");
		public string CurrentSettingsExportFolder => Path.Combine(AppDirectories.Documents, "Settings", "Export");
		public string CurrentSettingsDropboxImportFolder => "/OBDTool/Settings/Import";
		public string CurrentSettingsDropboxExportFolder => "/OBDTool/Settings/Export";

		public SettingsImportOptions CurrentSettingsImportOptions { get; } = new SettingsImportOptions();

		public DateTime CurrentSettingsReadDate
		{
			get { return new DateTime(long.Parse(Preferences.GetPreference("CurrentSettingsReadDate", "0"))); }
			set { Preferences.SetPreference("CurrentSettingsReadDate", value.Ticks.ToString()); }
		}

		public DateTime CurrentSettingsWriteDate
		{
			get { return new DateTime(long.Parse(Preferences.GetPreference("CurrentSettingsWriteDate", "0"))); }
			set { Preferences.SetPreference("CurrentSettingsWriteDate", value.Ticks.ToString()); }
		}

		/// <summary>
		/// The options for importing the file, knowing what settings it holds; a file that holds
		/// none is refused.
		/// </summary>
		public SettingsImportOptions GetSettingsImportOptionsFor(string file)
		{
			CurrentSettingsImportOptions.SettingsToImport = SettingsManager.GetSettingsIn(file);
			if (CurrentSettingsImportOptions.SettingsToImport == SettingsManager.Settings.None)
				throw new InvalidDataException("Nothing to import in " + Path.GetFileName(file));
			return CurrentSettingsImportOptions;
		}

		/// <summary>
		/// Imports a settings zip, or a JSON object of preferences, with the current options.
		/// </summary>
		public void ImportSiteSettingsFrom(string file)
		{
			GetSettingsImportOptionsFor(file);
			SettingsManager.ImportSettings(file, CurrentSettingsImportOptions, ThreadHelper.AsyncExecute);
			// The vehicles the import brought join those known, and the known ones read their trip meters again.
			WelmeBex.Utilities.VehicleManagement.VehicleManagementBase.Current.LoadVehicles();
			if (PreferencesImported != null) PreferencesImported();
		}

		/// <summary>
		/// Writes the settings zip into the folder and returns its path.
		/// </summary>
		public string ExportSiteSettingsTo(string folder, SettingsManager.Settings items)
		{
			return SettingsManager.ExportSettings(folder, items);
		}

		/// <summary>
		/// The settings dialog: the interface type, the connection mode and whether to connect at
		/// start, each stored at once; then the preference pages, the settings files, cloud sync and
		/// the vehicles.
		/// </summary>
		public RootElement GetSettingsDialogFor(UIViewController context)
		{
			var types = (InterfaceCommunicationType[])Enum.GetValues(typeof(InterfaceCommunicationType));
			var typeRoot = new RootElement("Interface Type", new RadioGroup(Array.IndexOf(types, InterfaceCommunicationType)));
			var typeSection = new Section();
			foreach (var type in types)
			{
				var radio = new RadioElement(type.ToString());
				radio.OnSelected += (sender, e) => InterfaceCommunicationType = type;
				typeSection.Add(radio);
			}
			typeRoot.Add(typeSection);

			var modeRoot = new RootElement("Connection Mode", new RadioGroup((int)ConnectionMode));
			var modeSection = new Section();
			foreach (ConnectionMode mode in Enum.GetValues(typeof(ConnectionMode)))
			{
				var radio = new RadioElement(mode.ToString());
				radio.OnSelected += (sender, e) => ConnectionMode = mode;
				modeSection.Add(radio);
			}
			modeRoot.Add(modeSection);

			var connectOnStart = new BooleanElement("Connect on Start", ConnectOnStart);
			connectOnStart.ValueChanged += (sender, e) => ConnectOnStart = connectOnStart.Value;

			var settingsView = context as SettingsViewController;
			return new RootElement("Settings")
			{
				new Section("Communications") { typeRoot, modeRoot, connectOnStart },
				new Section { new StyledStringElement(Constants.Strings.Connect, () => settingsView?.OnConnectClicked()) },
				new Section("Preferences")
				{
					new RootElement("General", r => new GeneralPreferencesView()),
					new RootElement("Units", r => new UnitsPreferencesView()),
					new RootElement("Communications", r => new CommunicationsPreferencesView()),
					new RootElement("Advanced", r => new AdvancedPreferencesView())
				},
				new Section("Settings Files")
				{
					new StyledStringElement("Import Settings", () => settingsView?.ImportSettings()),
					new StyledStringElement("Export Settings", () => settingsView?.ExportSettings()),
					new RootElement("Cloud Sync Settings", r => new Settings.DropboxSettingsView())
				},
				new Section { new RootElement("Vehicles", r => new Settings.VehicleManagementView(null)) }
			};
		}
	}

	/// <summary>
	/// Holds the current site settings.
	/// </summary>
	internal class SiteSettingsManager
	{
		public SiteSettings Current { get; } = new SiteSettings();

		public ImportFamilySetting Import_VehicleDataItems { get; } = new ImportFamilySetting("Import_VehicleDataItems");

		public ImportFamilySetting Import_GraphableDataItems { get; } = new ImportFamilySetting("Import_GraphableDataItems");
	}

	/// <summary>
	/// Which family of data items an import brings in.
	/// </summary>
	internal enum DataImportFamily
	{
		All,
		Standard,
		Enhanced
	}

	internal class ImportFamilySetting
	{
		private readonly string key;

		public ImportFamilySetting(string key)
		{
			this.key = key;
		}

		public DataImportFamily Value
		{
			get { return Preferences.GetEnumPreference(key, DataImportFamily.All); }
			set { Preferences.SetEnumPreference(key, value); }
		}
	}
}
