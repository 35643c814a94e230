// Stand-in for Foundation's NSObject and the attributes of the Xamarin.iOS bindings; the main thread is the UIKit stand-in's main loop.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Foundation
{
	public class NSObjectFlag { public static readonly NSObjectFlag Empty = null; }

	public partial class NSObject : IDisposable
	{
		public NSObject() { AllocIfNeeded(true); }
		public NSObject(IntPtr handle) { Handle = handle; }
		protected NSObject(NSObjectFlag t) { AllocIfNeeded(false); }

		public void InvokeOnMainThread(Action action) => MainThread.Invoke(action);
		public void BeginInvokeOnMainThread(Action action) => MainThread.Post(action);
		public static void InvokeInBackground(Action action) => ThreadPool.QueueUserWorkItem(_ => action());

		public virtual string Description => GetType().Name;

		public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
		/// <summary>
		/// Releases nothing here, whereas Xamarin's NSObject drops its native reference when
		/// disposed.
		/// </summary>
		protected virtual void Dispose(bool disposing) { }
	}

	/// <summary>The queue of work for the main thread, run by the main loop of UIApplication.Main (or by a test).</summary>
	public static class MainThread
	{
		static BlockingCollection<Action> queue = new BlockingCollection<Action>();
		static int threadId = -1;

		/// <summary>Makes the calling thread the main thread and drops queued work left by a previous run.</summary>
		public static void Claim()
		{
			threadId = Environment.CurrentManagedThreadId;
			while (queue.TryTake(out _)) { }
		}

		public static bool IsMainThread => Environment.CurrentManagedThreadId == threadId;

		public static void Post(Action action) => queue.Add(action);

		public static void Invoke(Action action)
		{
			// Before any thread has claimed the main loop, the action runs at once on the calling
			// thread, where iOS runs it only on the main thread.
			if (IsMainThread || threadId == -1) { action(); return; }
			Exception error = null;
			using (var done = new ManualResetEventSlim())
			{
				queue.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
				done.Wait();
			}
			if (error != null) throw new AggregateException(error);
		}

		/// <summary>Runs one queued action, waiting for one at most the given time; false when none came.</summary>
		public static bool RunOne(int millisecondsTimeout)
		{
			if (!queue.TryTake(out var action, millisecondsTimeout)) return false;
			action();
			return true;
		}

		public static void RunPending() { while (RunOne(0)) { } }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute() { }
		public RegisterAttribute(string name) { Name = name; }
		public RegisterAttribute(string name, bool isWrapper) { Name = name; IsWrapper = isWrapper; }
		public string Name { get; set; }
		public bool IsWrapper { get; set; }
		public bool SkipRegistration { get; set; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute() { }
		public ExportAttribute(string selector) { Selector = selector; }
		public ExportAttribute(string selector, ObjCRuntime.ArgumentSemantic semantic) { Selector = selector; ArgumentSemantic = semantic; }
		public string Selector { get; set; }
		public ObjCRuntime.ArgumentSemantic ArgumentSemantic { get; set; }
		public bool IsVariadic { get; set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class OutletAttribute : Attribute
	{
		public OutletAttribute() { }
		public OutletAttribute(string name) { Name = name; }
		public string Name { get; set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ModelAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class ProtocolAttribute : Attribute
	{
		public string Name { get; set; }
		public Type WrapperType { get; set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers;
		public bool Conditional;
	}
}

namespace ObjCRuntime
{
	public enum ArgumentSemantic { None = -1, Assign = 0, Copy = 1, Retain = 2, Weak = 3, Strong = Retain, UnsafeUnretained = Assign }
}
