// Stand-in for the Objective-C runtime: handles of objects, classes and selectors; a message sent to a handle reaches the [Export]ed method of its selector.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Foundation;

namespace ObjCRuntime
{
	public static class Runtime
	{
		static readonly object gate = new object();
		static long last = 0x100;
		// handle -> the object that answers the messages sent to it: a native stand-in, or a managed NSObject
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
		// handle -> its managed peer: a binding's wrapper of a native object, or the NSObject itself
		static readonly Dictionary<IntPtr, NSObject> peers = new Dictionary<IntPtr, NSObject>();
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<string, IntPtr> selectors = new Dictionary<string, IntPtr>();
		static readonly Dictionary<IntPtr, string> selectorNames = new Dictionary<IntPtr, string>();
		static readonly Dictionary<string, NativeClass> classes = new Dictionary<string, NativeClass>();
		static readonly Dictionary<(Type, string), MethodInfo> exports = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<Type, string> wrapped = new Dictionary<Type, string>();

		static IntPtr NewHandle() => new IntPtr(++last * 16);

		/// <summary>The object's handle; an object new to the runtime gets one, and answers the messages sent to it.</summary>
		public static IntPtr Register(object obj)
		{
			if (obj == null) return IntPtr.Zero;
			lock (gate)
			{
				if (handles.TryGetValue(obj, out var h)) return h;
				h = NewHandle();
				objects[h] = obj;
				handles[obj] = h;
				if (obj is NSObject o) peers[h] = o;
				return h;
			}
		}

		internal static void SetPeer(IntPtr handle, NSObject peer)
		{
			if (handle == IntPtr.Zero) return;
			lock (gate)
			{
				peers[handle] = peer;
				handles[peer] = handle;
				if (!objects.ContainsKey(handle)) objects[handle] = peer;
			}
		}

		/// <summary>Frees the handle (a released native object).</summary>
		public static void Release(IntPtr handle)
		{
			lock (gate)
			{
				if (objects.TryGetValue(handle, out var o)) { handles.Remove(o); (o as NSObject)?.ForgetHandle(handle); }
				if (peers.TryGetValue(handle, out var p)) { handles.Remove(p); p.ForgetHandle(handle); }
				objects.Remove(handle);
				peers.Remove(handle);
			}
		}

		/// <summary>The managed peer of the handle, if it has one.</summary>
		public static NSObject TryGetNSObject(IntPtr handle)
		{
			lock (gate) return peers.TryGetValue(handle, out var p) ? p : null;
		}

		public static NSObject GetNSObject(IntPtr handle) => GetNSObject(handle, typeof(NSObject));
		public static T GetNSObject<T>(IntPtr handle) where T : NSObject => (T)GetNSObject(handle, typeof(T));

		/// <summary>The managed peer of the handle; a native object without one gets a new wrapper of the type, made with its (IntPtr) constructor.</summary>
		public static NSObject GetNSObject(IntPtr handle, Type type)
		{
			if (handle == IntPtr.Zero) return null;
			lock (gate)
			{
				if (peers.TryGetValue(handle, out var p) && type.IsInstanceOfType(p)) return p;
				if (objects.TryGetValue(handle, out var o) && type.IsInstanceOfType(o)) return (NSObject)o;
			}
			var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr) }, null);
			if (ctor != null) return (NSObject)ctor.Invoke(new object[] { handle });
			var peer = (NSObject)RuntimeHelpers.GetUninitializedObject(type);
			peer.AdoptHandle(handle);
			return peer;
		}

		public static IntPtr GetSelector(string name)
		{
			lock (gate)
			{
				if (!selectors.TryGetValue(name, out var h)) { selectors[name] = h = NewHandle(); selectorNames[h] = name; }
				return h;
			}
		}

		public static string GetSelectorName(IntPtr selector) { lock (gate) return selectorNames.TryGetValue(selector, out var n) ? n : null; }

		/// <summary>The class object of the name: its methods are the static [Export]s of the native stand-in registered under the name, if any.</summary>
		public static IntPtr GetClass(string name)
		{
			NativeClass cls;
			lock (gate)
				if (!classes.TryGetValue(name, out cls))
				{
					var type = typeof(NativeObject).Assembly.GetTypes().FirstOrDefault(t => typeof(NativeObject).IsAssignableFrom(t)
						&& t.GetCustomAttributes<RegisterAttribute>(false).Any(r => r.Name == name && !r.IsWrapper));
					classes[name] = cls = new NativeClass { ClassName = name, Type = type };
				}
			return Register(cls);
		}

		/// <summary>+alloc of the named class: a new native object.</summary>
		public static IntPtr Alloc(string className) => (IntPtr)Send(GetClass(className), GetSelector("alloc"));

		/// <summary>The native class a binding's type wraps: its own or its nearest base's [Register (name, true)]; null for others.</summary>
		internal static string WrappedClass(Type type)
		{
			lock (gate)
			{
				if (wrapped.TryGetValue(type, out var name)) return name;
				for (var t = type; t != null && t != typeof(NSObject) && name == null; t = t.BaseType)
					name = t.GetCustomAttributes<RegisterAttribute>(false).FirstOrDefault(r => r.IsWrapper)?.Name;
				return wrapped[type] = name;
			}
		}

		internal static bool IsWrapper(Type type) => type.GetCustomAttributes<RegisterAttribute>(false).Any(r => r.IsWrapper);

		/// <summary>objc_msgSend: the arguments are as native code passes them (handles, block pointers, numbers), and so is the answer.</summary>
		public static object Send(IntPtr receiver, IntPtr selector, params object[] args)
		{
			if (receiver == IntPtr.Zero) return null;
			object target;
			lock (gate)
				if (!objects.TryGetValue(receiver, out target))
					throw new InvalidOperationException($"{GetSelectorName(selector)} sent to an unknown object 0x{receiver:x}");
			var name = GetSelectorName(selector);
			var method = FindExport(target, name);
			if (method == null)
			{
				if (target is NativeObject n) return ToNative(n.ForwardInvocation(name, args.Select(Unwrap).ToArray()));
				return null; // an optional method the managed object does not implement: the SDK asks before it sends
			}
			var ps = method.GetParameters();
			var values = ps.Select((p, i) => FromNative(args[i], p.ParameterType)).ToArray();
			var result = method.Invoke(method.IsStatic ? null : target, values);
			return method.ReturnType == typeof(void) ? null : ToNative(result);
		}

		/// <summary>A message sent from a native stand-in: objects and strings pass as their handles.</summary>
		public static object Send(object receiver, string selector, params object[] args)
			=> Send(receiver as IntPtr? ?? HandleOf(receiver), GetSelector(selector), args.Select(ToNative).ToArray());

		static MethodInfo FindExport(object target, string selector)
		{
			var cls = target as NativeClass;
			var type = cls?.Type ?? target.GetType();
			MethodInfo method;
			lock (gate)
				if (!exports.TryGetValue((type, selector), out method))
				{
					var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly | (cls != null ? BindingFlags.Static : BindingFlags.Instance);
					for (var t = type; t != null && method == null; t = t.BaseType)
						method = t.GetMethods(flags).FirstOrDefault(m => m.GetCustomAttributes<ExportAttribute>(false).Any(e => e.Selector == selector));
					exports[(type, selector)] = method;
				}
			if (method == null && cls != null && selector == "alloc") return typeof(NativeClass).GetMethod(nameof(NativeClass.Alloc));
			return method;
		}

		/// <summary>The handle of a managed or native object.</summary>
		public static IntPtr HandleOf(object obj) => obj is NSObject o ? o.Handle : Register(obj);

		/// <summary>A value as native code passes it: objects, strings and arrays as handles, numbers as they are.</summary>
		public static object ToNative(object value)
		{
			switch (value)
			{
				case null: return IntPtr.Zero;
				case string s: return NSString.CreateNative(s);
				case NSObject[] a: return NSArray.FromNSObjects(a).Handle;
				case Enum _: return value;
				case object v when v.GetType().IsPrimitive: return value;
				default: return HandleOf(value);
			}
		}

		/// <summary>The object behind a handle, or the value itself (a block pointer, a number).</summary>
		internal static object Unwrap(object raw)
		{
			if (!(raw is IntPtr h)) return raw;
			if (h == IntPtr.Zero) return null;
			lock (gate) return objects.TryGetValue(h, out var o) ? o : raw;
		}

		static object FromNative(object raw, Type type)
		{
			if (type == typeof(IntPtr) || type == typeof(object) && !(raw is IntPtr)) return raw;
			if (type == typeof(string)) return NSString.FromHandle((IntPtr)raw);
			if (type.IsEnum) return Enum.ToObject(type, raw);
			if (!(raw is IntPtr h)) return Convert.ChangeType(raw, type);
			if (h == IntPtr.Zero) return null;
			if (type.IsArray)
			{
				var items = ((NSArray)Unwrap(h)).Items;
				var array = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) array.SetValue(FromNative(HandleOf(items[i]), type.GetElementType()), i);
				return array;
			}
			var o = Unwrap(h);
			if (type.IsInstanceOfType(o)) return o;
			return typeof(NSObject).IsAssignableFrom(type) ? GetNSObject(h, type) : o;
		}
	}

	/// <summary>An object of a native SDK, stood in for by managed code. Messages reach its [Export]ed methods; one that none takes reaches ForwardInvocation.</summary>
	public class NativeObject
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public string ClassName { get; internal set; }
		public IntPtr Handle => Runtime.Register(this);
		public object this[string key]
		{
			get { lock (properties) return properties.TryGetValue(key, out var v) ? v : null; }
			set { lock (properties) properties[key] = value; }
		}

		/// <summary>A new object of the named native class, as +alloc makes it.</summary>
		public static NativeObject New(string className) => (NativeObject)Runtime.Unwrap(Runtime.Alloc(className));

		/// <summary>What an object with properties answers (forwardInvocation:): setX: keeps X, x reads it, clearX forgets it, init… keeps its
		/// arguments under their labels, encodeWithCoder: encodes the properties, getNextXs: gives the items left to its block; anything else is an unrecognized selector.</summary>
		public virtual object ForwardInvocation(string selector, object[] args)
		{
			var labels = selector.Split(':', StringSplitOptions.RemoveEmptyEntries);
			if (selector.StartsWith("set") && args.Length == 1) { this[Lower(labels[0].Substring(3))] = args[0]; return null; }
			if (selector.StartsWith("init"))
			{
				for (int i = 0; i < args.Length; i++) this[i == 0 ? Lower(labels[0].Substring(Math.Min(8, labels[0].Length))) : labels[i]] = args[i];
				return this;
			}
			if (args.Length == 0 && selector.StartsWith("clear")) { lock (properties) properties.Remove(Lower(selector.Substring(5))); return null; }
			if (args.Length == 0) { lock (properties) if (properties.TryGetValue(selector, out var v)) return v; }
			if (selector == "encodeWithCoder:" && args[0] is NSCoder coder)
			{
				lock (properties) foreach (var p in properties) coder.Values[p.Key] = p.Value;
				return null;
			}
			if (selector.StartsWith("getNext") && args.Length == 1)
			{
				var items = this["items"] as NSArray ?? new NSArray(new object[0]);
				this["items"] = null;
				BlockLiteral.Invoke((IntPtr)(args[0] ?? IntPtr.Zero), items, null);
				return null;
			}
			throw new InvalidOperationException($"-[{ClassName} {selector}]: unrecognized selector sent to instance");
		}

		static string Lower(string s) => s.Length == 0 ? s : char.ToLowerInvariant(s[0]) + s.Substring(1);
	}

	/// <summary>A class object: +alloc makes an instance of the registered native stand-in, or a plain object with properties.</summary>
	sealed class NativeClass : NativeObject
	{
		public Type Type;
		public object Alloc()
		{
			var o = Type == null ? new NativeObject() : (NativeObject)Activator.CreateInstance(Type, true);
			o.ClassName = ClassName;
			return o;
		}
	}

	public class Class
	{
		public static IntPtr GetHandle(string name) => Runtime.GetClass(name);
	}

	public class Selector
	{
		public static IntPtr GetHandle(string name) => Runtime.GetSelector(name);
	}
}
