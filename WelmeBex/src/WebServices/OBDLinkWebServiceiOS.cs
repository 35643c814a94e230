/*
 * Defines the XML-serializable types exchanged with web services (device registration, feature
 * versions and vehicle reports), along with helpers that write and read them as XML.
 * RegisterDevice combines adapter details with the current iOS device's build information into an
 * OBDLinkiOSRegistration. It takes the endpoint from user defaults or the static URL and sends the
 * registration as a SOAP call through a WCF channel. The vehicle report types also carry SQLite
 * table and column attributes, so the same objects can be stored locally and serialized. A change
 * to WebServiceUrl is shared by all callers and applies from the next RegisterDevice call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;


namespace WelmeBex {
    /// <summary>
    /// Attribute on the model classes. On Xamarin.iOS the linker recognises an attribute by this
    /// name, and AllMembers=true keeps every member when the app is trimmed. The reflection-based
    /// XmlSerializer needs those members.
    /// </summary>
    sealed class PreserveAttribute : Attribute {
        public bool AllMembers;
        public bool Conditional;
    }
}

namespace WelmeBex.WebServices
{
	public static class WebServiceHelper
	{
		/// <summary>
		/// The serializer is built from the runtime type of data, so a derived object such as
		/// OBDLinkiOSRegistration also writes its extra members. A null data throws at GetType.
		/// With a null encoding the writer emits UTF-8. The stream is not closed here and stays
		/// with the caller.
		/// </summary>
		public static void SerializeToXml (Object data, Stream stream)
		{
			XmlSerializer serializer = new XmlSerializer(data.GetType());
			
			XmlTextWriter writer = new XmlTextWriter(stream, null);
			writer.Formatting = Formatting.Indented;
			
			serializer.Serialize(writer, data);
		}

		/// <summary>
		/// Reads back what SerializeToXml writes, by the same Xml* attributes.
		/// </summary>
		public static T DeserializeFromXml<T> (Stream stream)
		{
			// The type comes from T, not from the stream, so T must match the root element that
			// was written. Malformed or mismatched XML throws InvalidOperationException.
			return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
		}
	}
}

namespace WelmeBex.WebServices.OBDLink 
{
	[XmlRoot("OBDLinkRegistration")]
	[Preserve (AllMembers=true)]
	[Serializable]
	public class OBDLinkRegistration 
	{
		#region Member Variables

		/// <summary>
		/// Sent as the Authentication element with every registration unless a caller sets the
		/// property. The six-argument constructor leaves it unchanged.
		/// </summary>
		private string mAuthentication = "YOUR-AUTHENTICATION-KEY";

		private string mDeviceName = null;

		private string mVendor = null;

		private string mFirmewareId = null;

		private string mHardwareId = null;

		private string mSerialNumber = null;

		private string mDeviceSummary = null;

		#endregion Member Variables

		#region Constructors

		public OBDLinkRegistration() { }

		/// <summary>
		/// Assigns through the properties, so FirmwareId lands in mFirmewareId. Authentication
		/// keeps its field default.
		/// </summary>
		public OBDLinkRegistration(string deviceName, string vendor, string firmwareId, string hardwareId, string serialNumber, string deviceSummary)
		{
			this.DeviceName = deviceName;
			this.Vendor = vendor;
			this.FirmwareId = firmwareId;
			this.HardwareId = hardwareId;
			this.SerialNumber = serialNumber;
			this.DeviceSummary = deviceSummary;
		}

		#endregion Constructors

		#region Public Properties

		[XmlElement("Authentication")]
		public string Authentication
		{
			get	{ return this.mAuthentication; }
			set	{ this.mAuthentication = value; }
		}

		[XmlElement("DeviceName")]
		public string DeviceName
		{
			get	{ return this.mDeviceName; }
			set	{ this.mDeviceName = value; }
		}

		[XmlElement("Vendor")]
		public string Vendor
		{
			get	{ return this.mVendor; }
			set	{ this.mVendor = value; }
		}

		[XmlElement("FirmwareId")]
		public string FirmwareId
		{
			get	{ return this.mFirmewareId; }
			set	{ this.mFirmewareId = value; }
		}

		[XmlElement("HardwareId")]
		public string HardwareId
		{
			get	{ return this.mHardwareId; }
			set	{ this.mHardwareId = value; }
		}

		[XmlElement("SerialNumber")]
		public string SerialNumber
		{
			get	{ return this.mSerialNumber; }
			set	{ this.mSerialNumber = value; }
		}

		[XmlElement("DeviceSummary")]
		public string DeviceSummary
		{
			get	{ return this.mDeviceSummary; }
			set	{ this.mDeviceSummary = value; }
		}

		#endregion Public Properties
	}
	
	
	#region IOBDLinkRegistrationService
	
	/// <summary>
	/// XmlSerializerFormat makes WCF serialize the SOAP body with XmlSerializer. The Xml*
	/// attributes on the model types therefore shape the message, rather than data-contract rules.
	/// </summary>
	[XmlSerializerFormat()]
	[ServiceContract]
	public interface IOBDLinkRegistrationService 
	{
		// The service takes a call by its SOAP action: the method's name in the service's namespace.
		[OperationContract(Action = "http://tempuri.org/RegisterDeviceiOS")]
		void RegisterDeviceiOS(OBDLinkiOSRegistration registrationInformation);
	}

	#endregion
	
	
	public static class OBDLinkRegistrationHelper 
	{
		/// <summary>
		/// Endpoint used only when user defaults hold no RegistrationServiceUrl entry.
		/// </summary>
		private static string webserviceUrl = "http://registration.example/webservices/RegistrationService.asmx";
		/// <summary>
		/// Target url of the OBDLink registration service
		/// </summary>
		public static string WebServiceUrl 
		{
			set { webserviceUrl = value; }
		}
		
		private static string registerMethod = "RegisterDeviceiOS";
		/// <summary>
		/// The web service method to use for registering a device. Default
		/// is "RegisterDeviceiOS"
		/// </summary>
		public static string RegisterMethod
		{
			set { registerMethod = value; }
		}

		/// <summary>
		/// Registers an adapter, with this device's build information, with the registration
		/// service. The setting RegistrationServiceUrl, where present, names the service instead
		/// of WebServiceUrl. A failed call throws.
		/// </summary>
		public static void RegisterDevice(string deviceName, string vendor, string firmwareId, string hardwareId, string serialNumber, string deviceSummary)
		{
			UIKit.UIDevice device = UIKit.UIDevice.CurrentDevice;
			// Base properties and Build are filled in one initializer. The device's vendor
			// identifier is turned into a string for DeviceId.
			OBDLinkiOSRegistration registration = new OBDLinkiOSRegistration {
				DeviceName = deviceName, Vendor = vendor, FirmwareId = firmwareId, HardwareId = hardwareId, SerialNumber = serialNumber, DeviceSummary = deviceSummary,
				Build = new iOSBuildInformation { DeviceId = device.IdentifierForVendor.AsString(), Model = device.Model, SystemVersion = device.SystemVersion, SystemName = device.SystemName }
			};
			// Only a missing setting (null) falls back to webserviceUrl. Any stored string is used
			// as the address.
			string url = Foundation.NSUserDefaults.StandardUserDefaults.StringForKey("RegistrationServiceUrl") ?? webserviceUrl;
			// A new factory is created for each call. BasicHttpBinding sends SOAP 1.1 over plain
			// HTTP.
			ChannelFactory<IOBDLinkRegistrationService> factory = new ChannelFactory<IOBDLinkRegistrationService>(new BasicHttpBinding(), new EndpointAddress(url));
			try
			{
				// The channel is not closed separately, because closing the factory also closes
				// the channels it created.
				factory.CreateChannel().RegisterDeviceiOS(registration);
				factory.Close();
			}
			catch
			{
				// Abort tears the factory down without the graceful close, which could itself
				// throw on a faulted channel. The bare throw then rethrows the original exception
				// with its stack intact.
				factory.Abort();
				throw;
			}
		}
	}
	
	#region iOS Registration Model Classes
	
	/// <summary>
	/// Serialized as the Build element inside the registration, and its members as child elements
	/// named after the properties. Null members are left out.
	/// </summary>
	public class iOSBuildInformation
	{
		private string mDeviceId = null;
		private string mModel = null;
		private string mSystemVersion = null;
		private string mSystemName = null;
		
		public string DeviceId
		{
			get { return this.mDeviceId; }
			set { this.mDeviceId = value; }
		}

		public string Model
		{
			get { return this.mModel; }
			set { this.mModel = value; }
		}

		public string SystemVersion
		{
			get { return this.mSystemVersion; }
			set { this.mSystemVersion = value; }
		}

		public string SystemName
		{
			get { return this.mSystemName; }
			set { this.mSystemName = value; }
		}
	}
	
	/// <summary>
	/// XmlSerializer writes the inherited registration elements first, then Build.
	/// </summary>
	public class OBDLinkiOSRegistration : OBDLinkRegistration
	{
		private iOSBuildInformation mBuild = null;

		public iOSBuildInformation Build
		{
			get { return this.mBuild; }
			set { this.mBuild = value; }
		}
	}
	
	#endregion
}

namespace WelmeBex.WebServices.EnhancedDiagnostics
{
	#region FeatureVersion
	
	/// <summary>
	/// One feature identifier paired with its version string, both written as child elements.
	/// </summary>
	[XmlRoot("FeatureVersion")]
	[Preserve(AllMembers=true)]
	[Serializable]
	public class FeatureVersion
	{
		private string mVersion = null;
		private string mFeatureIdentifier = null;
		
		[XmlElement("FeatureIdentifier")]
		public string FeatureIdentifier 
		{ 
			get { return this.mFeatureIdentifier; }
			set { this.mFeatureIdentifier = value; }
		}
		[XmlElement("Version")]
		public string Version
		{ 
			get { return this.mVersion; }
			set { this.mVersion = value; }
		}
	}
	
	#endregion
	
	#region FeatureVersions
	
	[XmlRoot("FeatureVersions")]
	[Preserve(AllMembers=true)]
	[Serializable]
	public class FeatureVersions
	{
		/// <summary>
		/// Initialized so that Versions is non-null on a new instance and items can be added at
		/// once.
		/// </summary>
		private List<FeatureVersion> mVersions = new List<FeatureVersion>();
		
		/// <summary>
		/// Each entry is an element named Versions inside a wrapper also named Versions, for
		/// example
		/// &lt;Versions&gt;&lt;Versions&gt;&lt;FeatureIdentifier/&gt;...&lt;/Versions&gt;&lt;/Versions&gt;.
		/// </summary>
		[XmlArray("Versions")]
		[XmlArrayItem("Versions")]
		public List<FeatureVersion> Versions 
		{
			get { return this.mVersions; }
			set { this.mVersions = value; }
		}
	}
	
	#endregion

}

namespace WelmeBex.WebServices.VehicleReportingv2
{
	#region ReportInformation
	
	/// <summary>
	/// Serves as both the XML ReportInformation element and a row of the ReportInformation SQLite
	/// table.
	/// </summary>
	[XmlRoot("ReportInformation")]
	[SQLite.Table("ReportInformation")]
	[Preserve(AllMembers=true)]
	[Serializable]
	public class ReportInformation
	{
		private string mFingerprint = null;
		/// <summary>
		/// A new instance reports Version 1 unless set otherwise.
		/// </summary>
		private int mVersion = 1;
		private string mApplicationVersion = null;
		private string mReportingApplication = null;
		private string mReportingPlatform = null;
		private string mReportingAdapter = null;
		
		/// <summary>
		/// Primary key of the local table, so each fingerprint has one row. XmlIgnore keeps it out
		/// of the XML.
		/// </summary>
		[XmlIgnore]
		[SQLite.PrimaryKey]
		[SQLite.Column("Fingerprint")]
		public string Fingerprint
		{
			get { return this.mFingerprint; }
			set { this.mFingerprint = value; }
		}
		
		[XmlElement("Version")]
		[SQLite.Column("Version")]
		public int Version 
		{
			get { return this.mVersion; }
			set { this.mVersion = value; }
		}

		[XmlElement("ApplicationVersion")]
		[SQLite.Column("ApplicationVersion")]
		public string ApplicationVersion 
		{
			get { return this.mApplicationVersion; }
			set { this.mApplicationVersion = value; }
		}

		[XmlElement("ReportingApplication")]
		[SQLite.Column("ReportingApplication")]
		public string ReportingApplication
		{
			get { return this.mReportingApplication; }
			set { this.mReportingApplication = value; }
		}

		[XmlElement("ReportingPlatform")]
		[SQLite.Column("ReportingPlatform")]
		public string ReportingPlatform
		{
			get { return this.mReportingPlatform; }
			set { this.mReportingPlatform = value; }
		}

		[XmlElement("ReportingAdapter")]
		[SQLite.Column("ReportingAdapter")]
		public string ReportingAdapter
		{
			get { return this.mReportingAdapter; }
			set { this.mReportingAdapter = value; }
		}
	}
	
	#endregion
	
	#region SupportedItemBitmap
	
	/// <summary>
	/// Fixed key strings. Because they are static readonly rather than const, other assemblies read
	/// them at run time instead of copying the text in.
	/// </summary>
	public static class SupportedItemKeys
	{
		public static readonly string Mode01 = "Mode01";
		public static readonly string Mode06 = "Mode06";
		public static readonly string Mode08 = "Mode08";
		public static readonly string Mode09 = "Mode09";
	}
	
	[XmlRoot("SupportedItemBitmap")]
	[SQLite.Table("SupportedItemBitmap")]
	[Preserve(AllMembers=true)]
	[Serializable]
	public class SupportedItemBitmap
	{
		/// <summary>
		/// Zero until stored. With AutoIncrement, SQLite assigns the key on insert. The Id is not
		/// in the XML, so deserialized bitmaps arrive with 0.
		/// </summary>
		private int mId = 0;
		private string mKey = null;
		private string mFingerprint = null;
		private string mEcu = null;
		private int mSupportedItemsRequest = 0;
		/// <summary>
		/// Unsigned, so all 32 bits carry value. With every bit set, XML writes 4294967295, not -1.
		/// </summary>
		private uint mSupportedItems = 0;
		
		[XmlIgnore]
		[SQLite.PrimaryKey]
		[SQLite.AutoIncrement]
		[SQLite.Column("Id")]
		public int Id
		{
			get { return this.mId; }
			set { this.mId = value; }
		}
		
		[XmlElement("Key")]
		[SQLite.Column("Key")]
		public string Key
		{
			get { return this.mKey; }
			set { this.mKey = value; }
		}
		
		[XmlElement("Fingerprint")]
		[SQLite.Column("Fingerprint")]
		public string Fingerprint
		{
			get { return this.mFingerprint; }
			set { this.mFingerprint = value; }
		}
		
		[XmlElement("Ecu")]
		[SQLite.Column("Ecu")]
		public string Ecu
		{
			get { return this.mEcu; }
			set { this.mEcu = value; }
		}
		
		[XmlElement("SupportedItemsRequest")]
		[SQLite.Column("SupportedItemsRequest")]
		public int SupportedItemsRequest 
		{
			get { return this.mSupportedItemsRequest; }
			set { this.mSupportedItemsRequest = value; }
		}
		
		[XmlElement("SupportedItems")]
		[SQLite.Column("SupportedItems")]
		public uint SupportedItems 
		{
			get { return this.mSupportedItems; }
			set { this.mSupportedItems = value; }
		}
	}
	
	#endregion
	
	#region Vehicle

	/// <summary>
	/// Stored in the SynchronizationState column as its integer value (0, 1 or 2). A new Vehicle
	/// starts at None.
	/// </summary>
	public enum SynchronizationState
	{
		None = 0,
		Synchronized = 1,
		SynchronizationRequired = 2
	};
	
	[XmlRoot("Vehicle")]
	[SQLite.Table("Vehicle")]
	[Preserve(AllMembers=true)]
	[Serializable]
	public class Vehicle
	{
		private SynchronizationState mSynchronizationState = SynchronizationState.None;
		private string mFingerprint = null;
		private string mVin = null;
		/// <summary>
		/// No initializer, so it starts at 0 like the other numeric fields.
		/// </summary>
		private int mVinSource;
		private int mYear = 0;
		private string mMake = null;
		private string mModel = null;
		private string mOption = null;
		private int mObdProtocol = 0;
		private int mObdStandard = 0;
		
		/// <summary>
		/// Local sync status only. It is kept in SQLite but left out of the XML.
		/// </summary>
		[XmlIgnore]
		[SQLite.Column("SynchronizationState")]
		public SynchronizationState SynchronizationState
		{
			get { return this.mSynchronizationState; }
			set { this.mSynchronizationState = value; }
		}
		
		/// <summary>
		/// Unlike ReportInformation.Fingerprint, this key is both the table's primary key and part
		/// of the XML.
		/// </summary>
		[XmlElement("Fingerprint")]
		[SQLite.PrimaryKey]
		[SQLite.Column("Fingerprint")]
		public string Fingerprint 
		{
			get { return this.mFingerprint; }
			set { this.mFingerprint = value; }
		}

		[XmlElement("Vin")]
		[SQLite.Column("Vin")]
		public string Vin
		{
			get { return this.mVin; }
			set { this.mVin = value; }
		}
		
		[XmlElement("VinSource")]
		[SQLite.Column("VinSource")]
		public int VinSource 
		{
			get { return this.mVinSource; }
			set { this.mVinSource = value; }
		}
		
		[XmlElement("Year")]
		[SQLite.Column("Year")]
		public int Year 
		{
			get { return this.mYear; }
			set { this.mYear = value; }
		}

		[XmlElement("Make")]
		[SQLite.Column("Make")]
		public string Make
		{
			get { return this.mMake; }
			set { this.mMake = value; }
		}
		
		[XmlElement("Model")]
		[SQLite.Column("Model")]
		public string Model
		{
			get { return this.mModel; }
			set { this.mModel = value; }
		}

		[XmlElement("Option")]
		[SQLite.Column("Option")]
		public string Option
		{
			get { return this.mOption; }
			set { this.mOption = value; }
		}

		[XmlElement("OBDProtocol")]
		[SQLite.Column("OBDProtocol")]
		public int OBDProtocol
		{
			get { return this.mObdProtocol; }
			set { this.mObdProtocol = value; }
		}

		[XmlElement("OBDStandard")]
		[SQLite.Column("OBDStandard")]
		public int OBDStandard
		{
			get { return this.mObdStandard; }
			set { this.mObdStandard = value; }
		}
	}
	
	#endregion
	
	#region VehicleReport
	
	[XmlRoot("VehicleReport")]
	[Preserve(AllMembers=true)]
	[Serializable]
	public class VehicleReport
	{
		/// <summary>
		/// All three start null. XmlSerializer omits a null element or a null list, so a report
		/// serializes only the parts that were set.
		/// </summary>
		ReportInformation mReportInformation = null;
		Vehicle mVehicle = null;
		List<SupportedItemBitmap> mSupportedItems = null;
		
		[XmlElement("ReportInformation")]
		public ReportInformation ReportInformation
		{
			get { return this.mReportInformation; }
			set { this.mReportInformation = value; }
		}
		
		[XmlElement("Vehicle")]
		public Vehicle Vehicle
		{
			get { return this.mVehicle; }
			set { this.mVehicle = value; }
		}
		
		/// <summary>
		/// Each bitmap is written as a SupportedItems element inside a SupportedItems wrapper, so
		/// the wrapper and its items share one name.
		/// </summary>
		[XmlArray("SupportedItems")]
		[XmlArrayItem("SupportedItems")]
		public List<SupportedItemBitmap> SupportedItems
		{
			get { return this.mSupportedItems; }
			set { this.mSupportedItems = value; }
		}
	}
	
	#endregion
}
