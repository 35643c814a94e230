// Stand-in for the attributes of Xamarin's generated bindings, and BaseWrapper, the wrapper of a native object that implements a protocol.
using System;
using Foundation;

namespace ObjCRuntime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
	public sealed class BlockProxyAttribute : Attribute { public BlockProxyAttribute(Type type) { Type = type; } public Type Type { get; } }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type delegateType) { DelegateType = delegateType; } public Type DelegateType { get; } }

	[AttributeUsage(AttributeTargets.Delegate)]
	public sealed class UserDelegateTypeAttribute : Attribute { public UserDelegateTypeAttribute(Type userDelegateType) { UserDelegateType = userDelegateType; } public Type UserDelegateType { get; } }

	public abstract class BaseWrapper : NSObject
	{
		protected BaseWrapper(IntPtr handle, bool owns) : base(handle) { }
	}
}
