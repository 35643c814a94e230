using System;

using Foundation;
using ObjCRuntime;
using UIKit;

namespace JaldeVel
{
	// The classes and protocols of the binding that JaldeVel.cs.cs declares, or that no file of it
	// holds, built where the compiled binding names them.
	public delegate void AuthenticationCompletion (VLSession session, NSError error);

	public enum VNLPIDType : long {
	}

	public interface IVNLDeviceObserving {
	}

	public interface IVNLDevicePickerViewControllerDelegate {
	}

	// @protocol VNLDevicePickerViewControllerDelegate <NSObject>
	[Register ("VNLDevicePickerViewControllerDelegate", false)]
	[Model]
	public class VNLDevicePickerViewControllerDelegate : NSObject, IVNLDevicePickerViewControllerDelegate
	{
	}

	// @interface VLChronoPager : NSObject
	[Register("VLChronoPager", true)]
	public partial class VLChronoPager : NSObject
	{
		protected VLChronoPager (NSObjectFlag t) : base (t)
		{
		}
		// This constructor is used by the runtime.
		protected internal VLChronoPager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLPager : NSObject
	[Register("VLPager", true)]
	public partial class VLPager : NSObject
	{
		protected VLPager (NSObjectFlag t) : base (t)
		{
		}
		// This constructor is used by the runtime.
		protected internal VLPager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLOffsetPager : VLPager
	[Register("VLOffsetPager", true)]
	public partial class VLOffsetPager : VLPager
	{
		protected VLOffsetPager (NSObjectFlag t) : base (t)
		{
		}
		// This constructor is used by the runtime.
		protected internal VLOffsetPager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLDevice : NSObject
	[Register("VLDevice", true)]
	public sealed partial class VLDevice : NSObject
	{
		// This constructor is used by the runtime.
		internal VLDevice (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLDevicePager : VLOffsetPager
	[Register("VLDevicePager", true)]
	public sealed partial class VLDevicePager : VLOffsetPager
	{
		// This constructor is used by the runtime.
		internal VLDevicePager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLDistancePager : VLChronoPager
	[Register("VLDistancePager", true)]
	public sealed partial class VLDistancePager : VLChronoPager
	{
		// This constructor is used by the runtime.
		internal VLDistancePager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLEvent : NSObject
	[Register("VLEvent", true)]
	public sealed partial class VLEvent : NSObject
	{
		// This constructor is used by the runtime.
		internal VLEvent (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLEventPager : VLChronoPager
	[Register("VLEventPager", true)]
	public sealed partial class VLEventPager : VLChronoPager
	{
		// This constructor is used by the runtime.
		internal VLEventPager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLLocationPager : VLChronoPager
	[Register("VLLocationPager", true)]
	public sealed partial class VLLocationPager : VLChronoPager
	{
		// This constructor is used by the runtime.
		internal VLLocationPager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLNotification : NSObject
	[Register("VLNotification", true)]
	public sealed partial class VLNotification : NSObject
	{
		// This constructor is used by the runtime.
		internal VLNotification (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLNotificationPager : VLChronoPager
	[Register("VLNotificationPager", true)]
	public sealed partial class VLNotificationPager : VLChronoPager
	{
		// This constructor is used by the runtime.
		internal VLNotificationPager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLObjectRef : NSObject
	[Register("VLObjectRef", true)]
	public sealed partial class VLObjectRef : NSObject
	{
		// This constructor is used by the runtime.
		internal VLObjectRef (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLOdometer : NSObject
	[Register("VLOdometer", true)]
	public sealed partial class VLOdometer : NSObject
	{
		// This constructor is used by the runtime.
		internal VLOdometer (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLOdometerPager : VLChronoPager
	[Register("VLOdometerPager", true)]
	public sealed partial class VLOdometerPager : VLChronoPager
	{
		// This constructor is used by the runtime.
		internal VLOdometerPager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLOdometerTrigger : NSObject
	[Register("VLOdometerTrigger", true)]
	public sealed partial class VLOdometerTrigger : NSObject
	{
		// This constructor is used by the runtime.
		internal VLOdometerTrigger (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLOdometerTriggerPager : VLChronoPager
	[Register("VLOdometerTriggerPager", true)]
	public sealed partial class VLOdometerTriggerPager : VLChronoPager
	{
		// This constructor is used by the runtime.
		internal VLOdometerTriggerPager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLRule : NSObject
	[Register("VLRule", true)]
	public sealed partial class VLRule : NSObject
	{
		// This constructor is used by the runtime.
		internal VLRule (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VLRulePager : VLOffsetPager
	[Register("VLRulePager", true)]
	public sealed partial class VLRulePager : VLOffsetPager
	{
		// This constructor is used by the runtime.
		internal VLRulePager (IntPtr handle) : base (handle)
		{
		}
	}
	// @interface VNLAcceleration : NSObject
	[Register("VNLAcceleration", true)]
	public sealed partial class VNLAcceleration : NSObject
	{
		// This constructor is used by the runtime.
		internal VNLAcceleration (IntPtr handle) : base (handle)
		{
		}
	}
}
