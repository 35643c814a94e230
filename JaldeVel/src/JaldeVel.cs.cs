/*
 * Declares Xamarin.iOS binding interfaces from which the binding generator builds C# classes over
 * a native library's Objective-C classes and one protocol. They cover a login view controller with
 * its delegate protocol, several pagers, three boundary shapes, rules and plain data objects. Each
 * bound member maps to an Objective-C selector named in its Export attribute. Almost every
 * property is setter-only, so values can be pushed into native objects but not read back through
 * these bindings.
 */
using System;
using ObjCRuntime;
using Foundation;
using UIKit;
using CoreGraphics;
using CoreLocation;
using ExternalAccessory;
using AVFoundation;
using SceneKit;
using MediaPlayer;
using CoreText;
using Accounts;
using WebKit;
namespace JaldeVel {
	// @interface VLLoginViewController : UIViewController <UIWebViewDelegate>
	[BaseType (typeof(UIViewController))]
	[Sealed]
	[DisableDefaultCtor]
	interface VLLoginViewController : IUIWebViewDelegate {
		/// <summary>
		/// Set-only, so the client id cannot be read back from C#.
		/// </summary>
		[Export ("setClientId:")]
		string ClientId { set; }

		/// <summary>
		/// Typed front over WeakDelegate: assigning here stores the object through setDelegate:, so
		/// both properties reach the same native slot.
		/// </summary>
		[Wrap ("WeakDelegate", IsVirtual=true)]
		VLLoginViewControllerDelegate Delegate { set; }

		/// <summary>
		/// Weak semantics mean the native controller does not retain the delegate, so the caller
		/// must keep its own reference; NullAllowed permits clearing it with null.
		/// </summary>
		[NullAllowed, Export ("setDelegate:", ArgumentSemantic.Weak)]
		NSObject WeakDelegate { set; }

		[Export ("setHost:")]
		string Host { set; }

		[Export ("setRedirectUri:")]
		string RedirectUri { set; }
	}

	/// <summary>
	/// Model plus Protocol makes the generator emit both an interface and a subclassable base type;
	/// an app delegate implements the two Abstract callbacks below.
	/// </summary>
	[Model, Protocol]
	// @protocol VLLoginViewControllerDelegate <NSObject>
	[BaseType (typeof(NSObject))]
	interface VLLoginViewControllerDelegate {
		/// <summary>
		/// Success callback, which hands over the session produced by the login.
		/// </summary>
		[Abstract]
		[Export ("vlLoginViewController:didLoginWithSession:")]
		void DidLoginWithSession (VLLoginViewController loginController, VLSession session);

		/// <summary>
		/// Failure callback, which reports the NSError instead of a session.
		/// </summary>
		[Abstract]
		[Export ("vlLoginViewController:didFailToLoginWithError:")]
		void DidFailToLoginWithError (VLLoginViewController loginController, NSError error);
	}

	// @interface VLNotification : NSObject
	[BaseType (typeof(NSObject))]
	[Sealed]
	[DisableDefaultCtor]
	interface VLNotification {
	}

	// @interface VLNotificationPager : VLChronoPager
	[BaseType (typeof(VLChronoPager))]
	[Sealed]
	interface VLNotificationPager {
		/// <summary>
		/// Unlike VLNotification, this pager has no DisableDefaultCtor, so it can be created with a
		/// plain init.
		/// </summary>
		[Export ("init")]
		IntPtr Constructor ();

		[Export ("initWithDictionary:")]
		IntPtr Constructor (NSDictionary dictionary);

		/// <summary>
		/// Supplies the service at construction rather than leaving it unset.
		/// </summary>
		[Export ("initWithDictionary:service:")]
		IntPtr Constructor (NSDictionary dictionary, VLService service);

		/// <summary>
		/// BlockCallback marshals the Action into an Objective-C block that receives an NSArray and
		/// an NSError.
		/// </summary>
		[Export ("getNextNotifications:")]
		void GetNextNotifications ([BlockCallback] Action<NSArray, NSError> completion);
	}

	// @interface VLObjectRef : NSObject
	[BaseType (typeof(NSObject))]
	[Sealed]
	[DisableDefaultCtor]
	interface VLObjectRef {
		[Export ("setObjectId:")]
		string ObjectId { set; }

		[Export ("setType:")]
		string Type { set; }
	}

	// @interface VLOdometer : NSObject
	[BaseType (typeof(NSObject))]
	[Sealed]
	[DisableDefaultCtor]
	interface VLOdometer {
	}

	// @interface VLOdometerPager : VLChronoPager
	[BaseType (typeof(VLChronoPager))]
	[Sealed]
	interface VLOdometerPager {
		[Export ("init")]
		IntPtr Constructor ();

		[Export ("initWithDictionary:service:")]
		IntPtr Constructor (NSDictionary dictionary, VLService service);

		[Export ("initWithDictionary:")]
		IntPtr Constructor (NSDictionary dictionary);
	}

	// @interface VLOdometerTrigger : NSObject
	[BaseType (typeof(NSObject))]
	[Sealed]
	[DisableDefaultCtor]
	interface VLOdometerTrigger {
	}

	// @interface VLOdometerTriggerPager : VLChronoPager
	[BaseType (typeof(VLChronoPager))]
	[Sealed]
	interface VLOdometerTriggerPager {
		[Export ("init")]
		IntPtr Constructor ();

		[Export ("initWithDictionary:")]
		IntPtr Constructor (NSDictionary dictionary);

		[Export ("initWithDictionary:service:")]
		IntPtr Constructor (NSDictionary dictionary, VLService service);

		/// <summary>
		/// Declared with Assign semantics, meaning the native setter is described as not retaining
		/// the array.
		/// </summary>
		[Export ("setOdometerTriggers:", ArgumentSemantic.Assign)]
		NSObject[] OdometerTriggers { set; }
	}

	// @interface VLOffsetPager : VLPager
	[BaseType (typeof(VLPager))]
	interface VLOffsetPager {
		[Export ("init")]
		IntPtr Constructor ();

		[Export ("initWithDictionary:")]
		IntPtr Constructor (NSDictionary dictionary);

		[Export ("initWithDictionary:service:")]
		IntPtr Constructor (NSDictionary dictionary, VLService service);
	}

	// @interface VLPager : NSObject
	[BaseType (typeof(NSObject))]
	[DisableDefaultCtor]
	interface VLPager {
		/// <summary>
		/// Weak, so the pager does not keep its service alive; VLOffsetPager and VLRulePager
		/// inherit this setter.
		/// </summary>
		[Export ("setService:", ArgumentSemantic.Weak)]
		VLService Service { set; }
	}

	// @interface VLParametricBoundary : VLBoundary
	[BaseType (typeof(VLBoundary))]
	[Sealed]
	interface VLParametricBoundary {
		[Export ("init")]
		IntPtr Constructor ();

		/// <summary>
		/// Bounds are nuint, so negative values cannot be passed.
		/// </summary>
		[Export ("initWithParameter:min:max:")]
		IntPtr Constructor (string parameter, nuint min, nuint max);

		[Export ("initWithDictionary:")]
		IntPtr Constructor (NSDictionary dictionary);

		[Export ("setMax:")]
		nuint Max { set; }

		[Export ("setMin:")]
		nuint Min { set; }

		[Export ("setParameter:")]
		string Parameter { set; }
	}

	// @interface VLPolygonBoundary : VLBoundary
	[BaseType (typeof(VLBoundary))]
	[Sealed]
	interface VLPolygonBoundary {
		[Export ("init")]
		IntPtr Constructor ();

		/// <summary>
		/// Elements are typed only as NSObject, so the compiler does not check what each coordinate
		/// object is.
		/// </summary>
		[Export ("initWithCoordinates:")]
		IntPtr Constructor (NSObject[] coordinates);

		[Export ("initWithDictionary:")]
		IntPtr Constructor (NSDictionary dictionary);

		[Export ("setCoordinates:", ArgumentSemantic.Assign)]
		NSObject[] Coordinates { set; }
	}

	// @interface VLRadiusBoundary : VLBoundary
	[BaseType (typeof(VLBoundary))]
	[Sealed]
	interface VLRadiusBoundary {
		[Export ("init")]
		IntPtr Constructor ();

		/// <summary>
		/// Argument order is radius, then latitude, then longitude, matching the selector.
		/// </summary>
		[Export ("initWithRadius:latitude:longitude:")]
		IntPtr Constructor (double radius, double latitude, double longitude);

		[Export ("initWithDictionary:")]
		IntPtr Constructor (NSDictionary dictionary);

		[Export ("setLatitude:")]
		double Latitude { set; }

		[Export ("setLongitude:")]
		double Longitude { set; }

		[Export ("setRadius:")]
		double Radius { set; }
	}

	// @interface VLRequestHeader : NSObject
	[BaseType (typeof(NSObject))]
	[Sealed]
	[DisableDefaultCtor]
	interface VLRequestHeader {
	}

	// @interface VLRule : NSObject
	[BaseType (typeof(NSObject))]
	[Sealed]
	[DisableDefaultCtor]
	interface VLRule {
		/// <summary>
		/// Typed as NSObject[], so the compiler accepts any objects here, boundary subclasses or
		/// not.
		/// </summary>
		[Export ("setBoundaries:", ArgumentSemantic.Assign)]
		NSObject[] Boundaries { set; }

		[Export ("setName:")]
		string Name { set; }
	}

	// @interface VLRulePager : VLOffsetPager
	[BaseType (typeof(VLOffsetPager))]
	[Sealed]
	interface VLRulePager {
		/// <summary>
		/// Through VLOffsetPager this class derives from VLPager and so also exposes the weak
		/// Service setter.
		/// </summary>
		[Export ("init")]
		IntPtr Constructor ();

		[Export ("initWithDictionary:")]
		IntPtr Constructor (NSDictionary dictionary);

		[Export ("initWithDictionary:service:")]
		IntPtr Constructor (NSDictionary dictionary, VLService service);
	}
}
