/*
 * Binds a native PID object with one class-level setter and several write-only instance setters.
 * Each setter sends its argument to the native object, with null sent as nil.
 */
using System.Runtime.CompilerServices;
using System;

using Foundation;
using ObjCRuntime;

namespace JaldeVel
{
	// @interface VNLPID : NSObject
	[Register ("VNLPID", true)]
	public sealed class VNLPID : NSObject
	{
		/// <summary>
		/// Looked up once when the type initializes. The static method needs it because a class
		/// message goes to the class object, not to an instance.
		/// </summary>
		static readonly IntPtr class_ptr = Class.GetHandle ("VNLPID");

		// +(void)setPIDInfo:(NSDictionary *)pidInfo;
		[Export ("setPIDInfo:")]
		public static void SetPIDInfo (NSDictionary pidInfo)
		{
			Messaging.void_objc_msgSend_IntPtr (class_ptr, Selector.GetHandle ("setPIDInfo:"), pidInfo == null ? IntPtr.Zero : pidInfo.Handle);
		}

		// @property (strong, nonatomic) id convertedValue;
		public NSObject ConvertedValue {
			[Export ("setConvertedValue:", ArgumentSemantic.Strong)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setConvertedValue:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (strong, nonatomic) NSString * dataHexString;
		public string DataHexString {
			[Export ("setDataHexString:", ArgumentSemantic.Strong)]
			set {
				// A native string is created for the call and released right after it. The strong
				// setter keeps its own copy or reference.
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, Selector.GetHandle ("setDataHexString:"), __value);
				NSString.ReleaseNative (__value);
			}
		}

		// @property (strong, nonatomic) NSDictionary * metadata;
		public NSDictionary Metadata {
			[Export ("setMetadata:", ArgumentSemantic.Strong)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setMetadata:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (strong, nonatomic) id rawValue;
		public NSObject RawValue {
			[Export ("setRawValue:", ArgumentSemantic.Strong)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setRawValue:"), value == null ? IntPtr.Zero : value.Handle);
			}
		}

		// @property (assign, nonatomic) VNLPIDType type;
		public VNLPIDType Type {
			[Export ("setType:", ArgumentSemantic.Assign)]
			set {
				// The enum goes through long to nint because the native setter takes a
				// pointer-sized integer.
				Messaging.void_objc_msgSend_nint (this.Handle, Selector.GetHandle ("setType:"), (nint) (long) value);
			}
		}
	}
}
