// Stand-in for the exception that carries a native (Objective-C) exception into managed code.
using System;

namespace ObjCRuntime
{
	public class MonoTouchException : Exception
	{
	}
}
