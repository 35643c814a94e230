/*
 * Binds the native sign-in view controller, its delegate protocol and configuration, the SDK's
 * error constants and class-level device-manager calls, and adds an observer that turns device
 * callbacks into .NET events. Each bound member sends one Objective-C message through Messaging,
 * to class_ptr for class members and to Handle for instance members. A controller is made in two
 * steps: Alloc, then InitWithConfiguration on the returned object with a VLConfiguration. Sign-in
 * results come back through the delegate's two exported methods.
 */
using System;

using Foundation;
using ObjCRuntime;
using UIKit;

namespace JaldeVel
{
	// The sign-in screen, its configuration and delegate, the SDK's error constants and the device
	// manager's class members: the binding members that the app's adapter helper calls.

	// @interface VLLoginViewController : UIViewController <UIWebViewDelegate>
	[Register("VLLoginViewController", true)]
	public sealed partial class VLLoginViewController : UIViewController
	{
		/// <summary>
		/// Looked up once by class name; class-level messages, here alloc, are sent to this handle.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("VLLoginViewController");

		// This constructor is used by the runtime.
		internal VLLoginViewController (IntPtr handle) : base (handle)
		{
		}

		[Export ("alloc")]
		public static VLLoginViewController Alloc ()
		{
			// Returns an uninitialized native object wrapped by Runtime.GetNSObject; it must
			// receive an init message before any other use.
			return Runtime.GetNSObject<VLLoginViewController> (Messaging.IntPtr_objc_msgSend (class_ptr, Selector.GetHandle ("alloc")));
		}

		[Export ("initWithConfiguration:")]
		public VLLoginViewController InitWithConfiguration (VLConfiguration configuration)
		{
			// A null configuration is sent as IntPtr.Zero, Objective-C's nil. An init may return a
			// different object than its receiver, so callers should keep the returned controller,
			// not the one they called it on.
			return Runtime.GetNSObject<VLLoginViewController> (Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("initWithConfiguration:"), configuration == null ? IntPtr.Zero : configuration.Handle));
		}

		public VLLoginViewControllerDelegate Delegate {
			set {
				// Write-only: the typed delegate is routed through WeakDelegate, so both set the
				// same native property.
				WeakDelegate = value;
			}
		}

		public NSObject WeakDelegate {
			// Weak: the native controller does not retain the delegate, so the app must hold its
			// own reference or the managed object can be collected and the native side then sees
			// nil.
			[Export ("setDelegate:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setDelegate:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// The view is the native controller's: the sign-in page.
		public override void LoadView ()
		{
			// Sends view to the native object and takes the UIView it returns as this controller's
			// View.
			View = Runtime.GetNSObject<UIView> (Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("view")));
		}
	}

	// @protocol VLLoginViewControllerDelegate <NSObject>
	[Register ("VLLoginViewControllerDelegate", false)]
	[Model]
	public abstract class VLLoginViewControllerDelegate : NSObject
	{
		[Export ("vlLoginViewController:didLoginWithSession:")]
		public abstract void DidLoginWithSession (VLLoginViewController loginController, VLSession session);

		[Export ("vlLoginViewController:didFailToLoginWithError:")]
		public abstract void DidFailToLoginWithError (VLLoginViewController loginController, NSError error);
	}

	// @interface VLConfiguration : NSObject
	[Register("VLConfiguration", true)]
	public sealed partial class VLConfiguration : NSObject
	{
		static readonly IntPtr class_ptr = Class.GetHandle ("VLConfiguration");

		// This constructor is used by the runtime.
		internal VLConfiguration (IntPtr handle) : base (handle)
		{
		}

		public static VLConfiguration DefaultConfiguration {
			[Export ("defaultConfiguration")]
			get {
				// Sent to the class, not an instance; each read sends a new message and wraps
				// whatever object the native side returns.
				return Runtime.GetNSObject<VLConfiguration> (Messaging.IntPtr_objc_msgSend (class_ptr, Selector.GetHandle ("defaultConfiguration")));
			}
		}

		public static NSString AccessTokenKey {
			[Export ("accessTokenKey")]
			get {
				return Runtime.GetNSObject<NSString> (Messaging.IntPtr_objc_msgSend (class_ptr, Selector.GetHandle ("accessTokenKey")));
			}
		}

		public string RedirectUriScheme {
			[Export ("setRedirectUriScheme:", ArgumentSemantic.Strong)]
			set {
				// CreateNative makes a native NSString from the managed value; the setter is
				// Strong, so the native side keeps its own reference and ReleaseNative frees this
				// one right after the send.
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, Selector.GetHandle ("setRedirectUriScheme:"), __value);
				NSString.ReleaseNative (__value);
			}
		}

		public bool UseKeychain {
			[Export ("setUseKeychain:")]
			set {
				Messaging.void_objc_msgSend_bool (this.Handle, Selector.GetHandle ("setUseKeychain:"), value);
			}
		}

		public NSDictionary UserKeychainInitialValues {
			[Export ("setUserKeychainInitialValues:", ArgumentSemantic.Strong)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setUserKeychainInitialValues:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}
	}

	// The SDK's error domain and codes.
	public static partial class VLConstants
	{
		static readonly IntPtr class_ptr = Class.GetHandle ("VLConstants");

		public static string ErrorDomain {
			[Export ("errorDomain")]
			get {
				return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (class_ptr, Selector.GetHandle ("errorDomain")));
			}
		}

		public static nint UserCancelledErrorCode {
			[Export ("userCancelledErrorCode")]
			get {
				// nint has the native word width, matching an NSInteger return on 32-bit and
				// 64-bit devices alike.
				return Messaging.nint_objc_msgSend (class_ptr, Selector.GetHandle ("userCancelledErrorCode"));
			}
		}
	}

	partial class VNLDeviceManager
	{
		[Export ("initializeWithClientId:")]
		public static void InitializeWithClientId (string clientId)
		{
			var __clientId = NSString.CreateNative (clientId);
			// Sent to class_ptr, the VNLDeviceManager class handle declared in
			// Handles.generated.cs; the partial declarations merge into one class, so both files
			// share that field.
			Messaging.void_objc_msgSend_NSString (class_ptr, Selector.GetHandle ("initializeWithClientId:"), __clientId);
			NSString.ReleaseNative (__clientId);
		}

		[Export ("deviceManagerWithSession:")]
		public static VNLDeviceManager DeviceManagerWithSession (VLSession session)
		{
			// A null session goes as nil; the result is wrapped as a VNLDeviceManager, or is null
			// when the native side returns nil.
			return Runtime.GetNSObject<VNLDeviceManager> (Messaging.IntPtr_objc_msgSend_IntPtr (class_ptr, Selector.GetHandle ("deviceManagerWithSession:"), session == null ? IntPtr.Zero : session.Handle));
		}

		public string RedirectUriScheme {
			[Export ("setRedirectUriScheme:", ArgumentSemantic.Strong)]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, Selector.GetHandle ("setRedirectUriScheme:"), __value);
				NSString.ReleaseNative (__value);
			}
		}

		[Export ("stm_storeAccessTokenInKeychain:key:")]
		public void stm_storeAccessTokenInKeychain (bool store, string key)
		{
			var __key = NSString.CreateNative (key);
			// Arguments follow the selector's labels, the flag first and then the key string,
			// which is freed after the send.
			Messaging.void_objc_msgSend_bool_NSString (this.Handle, Selector.GetHandle ("stm_storeAccessTokenInKeychain:key:"), store, __key);
			NSString.ReleaseNative (__key);
		}
	}

	/// <summary>
	/// The observer the app gives the device manager: it tells of the device's link with events. A
	/// device that fails to connect has no link, as after a disconnect.
	/// </summary>
	public class VNLDeviceObserver : VNLDeviceObserving
	{
		public VNLDeviceObserver (string clientId)
		{
			ClientId = clientId;
		}

		public string ClientId { get; }

		public event Action OnConnected;
		public event Action OnDisconnected;
		// The answer to a property (an OBD request) and the property.
		public event Action<string, string> OnUpdatedValue;

		public override void DeviceManagerDidConnectDevice (VNLDeviceManager deviceManager, VNLDevice device)
		{
			OnConnected?.Invoke ();
		}

		public override void DeviceManagerDidDisconnectDevice (VNLDeviceManager deviceManager, VNLDevice device)
		{
			OnDisconnected?.Invoke ();
		}

		public override void DeviceManagerFailedToConnectDevice (VNLDeviceManager deviceManager, VNLDevice device, NSError error)
		{
			// The NSError is not passed on; subscribers get the same signal as a disconnect.
			OnDisconnected?.Invoke ();
		}

		/// <summary>
		/// Export registers this method under the native selector directly, and new hides the
		/// inherited member of the same name. A nil value becomes null through ?.ToString(), and
		/// the value goes before the property, matching the event's parameter order.
		/// </summary>
		[Export ("device:updatedValue:forProperty:")]
		public new void DeviceUpdatedValue (VNLDevice device, NSObject value, string property)
		{
			OnUpdatedValue?.Invoke (value?.ToString (), property);
		}
	}
}
