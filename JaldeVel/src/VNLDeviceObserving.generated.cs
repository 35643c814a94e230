/*
 * Stands in for a native observer protocol for device and device-manager events, such as
 * collisions, sensor, power, cellular and GPS updates, PID and trouble-code updates, and connect,
 * discover and scan events. Each method is exported under its native selector, so the runtime can
 * deliver that message to a managed instance. Every body is empty, so an instance acts only where
 * a subclass overrides a method. Only the methods marked virtual can be overridden; the rest
 * always do nothing. No state is held and no call order is required.
 */
using System.Runtime.CompilerServices;

using Foundation;
using ObjCRuntime;
using CoreFoundation;

namespace JaldeVel
{
	// @protocol VNLDeviceObserving <NSObject>
	[Register ("VNLDeviceObserving", false)]
	[Model]
	public class VNLDeviceObserving : NSObject, IVNLDeviceObserving
	{
		/// <summary>
		/// The selector string must match the native message exactly, since it is the sole link
		/// between the native callback and this method. This method is not virtual, so a subclass
		/// cannot override it, and a collision callback delivered here returns without doing
		/// anything.
		/// </summary>
		[Export ("deviceDidDetectCollision:")]
		public void DeviceDidDetectCollision (VNLDevice device)
		{
		}

		// -(void)deviceDidInitialize:(VNLDevice *)device;
		[Export ("deviceDidInitialize:")]
		public void DeviceDidInitialize (VNLDevice device)
		{
		}

		// -(void)device:(VNLDevice *)device didUpdateAccelerometerState:(VNLAcceleration *)accelerometerInfo;
		[Export ("device:didUpdateAccelerometerState:")]
		public void DeviceDidUpdateAccelerometerState (VNLDevice device, VNLAcceleration accelerometerInfo)
		{
		}

		// -(void)device:(VNLDevice *)device didUpdateBatteryVoltage:(NSNumber *)voltage;
		[Export ("device:didUpdateBatteryVoltage:")]
		public virtual void DeviceDidUpdateBatteryVoltage (VNLDevice device, NSNumber voltage)
		{
		}

		// -(void)device:(VNLDevice *)device didUpdateCellularConnectionState:(BOOL)on;
		[Export ("device:didUpdateCellularConnectionState:")]
		public void DeviceDidUpdateCellularConnectionState (VNLDevice device, bool on)
		{
		}

		// -(void)device:(VNLDevice *)device didUpdateCellularSignalType:(NSString *)type decibals:(NSNumber *)decibals;
		[Export ("device:didUpdateCellularSignalType:decibals:")]
		public void DeviceDidUpdateCellularSignalType (VNLDevice device, string type, NSNumber decibals)
		{
		}

		// -(void)device:(VNLDevice *)device didUpdateGPSState:(BOOL)on;
		[Export ("device:didUpdateGPSState:")]
		public void DeviceDidUpdateGPSState (VNLDevice device, bool on)
		{
		}

		// @optional -(void)deviceDidUpdateSupportedPids:(VNLDevice *)device;
		[Export ("deviceDidUpdateSupportedPids:")]
		public virtual void DeviceDidUpdateSupportedPids (VNLDevice device)
		{
		}

		// @optional -(void)device:(VNLDevice *)device didUpdateTroubleCodes:(NSArray *)codes;
		[Export ("device:didUpdateTroubleCodes:")]
		public virtual void DeviceDidUpdateTroubleCodes (VNLDevice device, NSObject[] codes)
		{
		}

		// -(void)device:(VNLDevice *)device didUpdateVehiclePowerStatus:(BOOL)vehicleOn;
		[Export ("device:didUpdateVehiclePowerStatus:")]
		public void DeviceDidUpdateVehiclePowerStatus (VNLDevice device, bool vehicleOn)
		{
		}

		// @optional -(void)deviceManager:(VNLDeviceManager *)deviceManager deviceDidEnterRegion:(VNLDevice *)device;
		[Export ("deviceManager:deviceDidEnterRegion:")]
		public void DeviceManagerDeviceDidEnterRegion (VNLDeviceManager deviceManager, VNLDevice device)
		{
		}

		// @optional -(void)deviceManager:(VNLDeviceManager *)deviceManager deviceDidExitRegion:(VNLDevice *)device;
		[Export ("deviceManager:deviceDidExitRegion:")]
		public void DeviceManagerDeviceDidExitRegion (VNLDeviceManager deviceManager, VNLDevice device)
		{
		}

		// @optional -(void)deviceManager:(VNLDeviceManager *)deviceManager didConnectDevice:(VNLDevice *)device;
		[Export ("deviceManager:didConnectDevice:")]
		public virtual void DeviceManagerDidConnectDevice (VNLDeviceManager deviceManager, VNLDevice device)
		{
		}

		// @optional -(void)deviceManager:(VNLDeviceManager *)deviceManager didDisconnectDevice:(VNLDevice *)device;
		[Export ("deviceManager:didDisconnectDevice:")]
		public virtual void DeviceManagerDidDisconnectDevice (VNLDeviceManager deviceManager, VNLDevice device)
		{
		}

		// @optional -(void)deviceManager:(VNLDeviceManager *)deviceManager didDiscoverDevice:(VNLDevice *)device;
		[Export ("deviceManager:didDiscoverDevice:")]
		public void DeviceManagerDidDiscoverDevice (VNLDeviceManager deviceManager, VNLDevice device)
		{
		}

		// @optional -(void)deviceManager:(VNLDeviceManager *)deviceManager didDiscoverBralavikBeaconWithIdentifier:(NSString *)identifier;
		[Export ("deviceManager:didDiscoverBralavikBeaconWithIdentifier:")]
		public void DeviceManagerDidDiscoverBralavikBeaconWithIdentifier (VNLDeviceManager deviceManager, string identifier)
		{
		}

		// @optional -(void)deviceManager:(VNLDeviceManager *)deviceManager didIdentifyDevice:(VNLDevice *)device;
		[Export ("deviceManager:didIdentifyDevice:")]
		public void DeviceManagerDidIdentifyDevice (VNLDeviceManager deviceManager, VNLDevice device)
		{
		}

		// @optional -(void)deviceManagerDidInitialize:(VNLDeviceManager *)deviceManager;
		[Export ("deviceManagerDidInitialize:")]
		public virtual void DeviceManagerDidInitialize (VNLDeviceManager deviceManager)
		{
		}

		// @optional -(void)deviceManagerDidReset:(VNLDeviceManager *)deviceManager;
		[Export ("deviceManagerDidReset:")]
		public void DeviceManagerDidReset (VNLDeviceManager deviceManager)
		{
		}

		// @optional -(void)deviceManagerDidStartScanningForDevices:(VNLDeviceManager *)deviceManager;
		[Export ("deviceManagerDidStartScanningForDevices:")]
		public void DeviceManagerDidStartScanningForDevices (VNLDeviceManager deviceManager)
		{
		}

		// @optional -(void)deviceManagerDidStopScanningForDevices:(VNLDeviceManager *)deviceManager;
		[Export ("deviceManagerDidStopScanningForDevices:")]
		public void DeviceManagerDidStopScanningForDevices (VNLDeviceManager deviceManager)
		{
		}

		// @optional -(void)deviceManager:(VNLDeviceManager *)deviceManager failedToConnectDevice:(VNLDevice *)device withError:(NSError *)error;
		[Export ("deviceManager:failedToConnectDevice:withError:")]
		public virtual void DeviceManagerFailedToConnectDevice (VNLDeviceManager deviceManager, VNLDevice device, NSError error)
		{
		}

		// @optional -(void)deviceManager:(VNLDeviceManager *)deviceManager log:(NSString *)log;
		[Export ("deviceManager:log:")]
		public virtual void DeviceManagerLog (VNLDeviceManager deviceManager, string log)
		{
		}

		// @optional -(void)device:(VNLDevice *)device updatedPid:(VNLPID *)pid forProperty:(NSString *)property;
		[Export ("device:updatedPid:forProperty:")]
		public virtual void DeviceUpdatedPid (VNLDevice device, VNLPID pid, string property)
		{
		}

		// @optional -(void)device:(VNLDevice *)device updatedValue:(id)value forProperty:(NSString *)property;
		[Export ("device:updatedValue:forProperty:")]
		public void DeviceUpdatedValue (VNLDevice device, NSObject value, string property)
		{
		}
	}
}
