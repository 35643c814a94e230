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
		// +(void)setPIDInfo:(NSDictionary *)pidInfo;
		[Export ("setPIDInfo:")]
		public static void SetPIDInfo (NSDictionary pidInfo)
		{
		}

		// @property (strong, nonatomic) id convertedValue;
		public NSObject ConvertedValue {
			// The raw and converted values are both typed id, so callers must check the runtime
			// type before casting.
			[Export ("setConvertedValue:", ArgumentSemantic.Strong)]
			set {
			}
		}

		// @property (strong, nonatomic) NSString * dataHexString;
		public string DataHexString {
			// Strong semantics keep the string as set; nothing here checks that it holds hex
			// digits.
			[Export ("setDataHexString:", ArgumentSemantic.Strong)]
			set {
			}
		}

		// @property (strong, nonatomic) NSDictionary * metadata;
		public NSDictionary Metadata {
			[Export ("setMetadata:", ArgumentSemantic.Strong)]
			set {
			}
		}

		// @property (strong, nonatomic) id rawValue;
		public NSObject RawValue {
			[Export ("setRawValue:", ArgumentSemantic.Strong)]
			set {
			}
		}

		// @property (assign, nonatomic) VNLPIDType type;
		public VNLPIDType Type {
			// Assign fits the value-type enum; no retain is involved.
			[Export ("setType:", ArgumentSemantic.Assign)]
			set {
			}
		}
	}
}
