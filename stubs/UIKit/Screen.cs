// Stand-in for the iOS display: the console is the screen. It lists what is visible, numbers what can be touched, and runs the commands tap, type, delete, back, watch (the watch sends a request to the app) and quit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Foundation;

namespace UIKit
{
	public sealed class Screen
	{
		readonly StringBuilder text = new StringBuilder();
		readonly List<Action<string>> touchables = new List<Action<string>>();
		readonly Dictionary<int, Action> deletions = new Dictionary<int, Action>();
		int depth;
		bool blocked;
		static Screen last;
		static readonly List<string> notices = new List<string>();

		/// <summary>A line shown under the screen until the next command (an opened address, a posted notification).</summary>
		public static void Notice(string line) { lock (notices) notices.Add(line); }

		internal void Line(string line)
		{
			if (!string.IsNullOrEmpty(line)) text.Append(new string(' ', depth * 2)).Append(line.Replace("\n", " ")).Append('\n');
		}

		/// <summary>Something a finger can touch: it gets a number unless a modal screen covers it; a row that can be deleted also takes delete N.</summary>
		internal void Touch(string label, Action tap, Action delete = null) => Add(label, tap == null ? null : new Action<string>(_ => tap()), delete);

		/// <summary>Something that takes typed text (type N text).</summary>
		internal void Entry(string label, Action<string> type) => Add(label, type);

		void Add(string label, Action<string> act, Action delete = null)
		{
			if (act == null || blocked) { Line(label); return; }
			touchables.Add(act);
			if (delete != null) deletions[touchables.Count] = delete;
			Line($"[{touchables.Count}] {label}");
		}

		internal void Nest(Action body) { depth++; try { body(); } finally { depth--; } }

		internal static void Title(Screen s, UIViewController vc)
		{
			var title = vc.Title ?? vc.NavigationItem.Title;
			if (!string.IsNullOrEmpty(title)) s.Line("== " + title + " ==");
		}

		static Screen Render()
		{
			var s = new Screen();
			var window = UIApplication.SharedApplication?.KeyWindow;
			var root = window?.RootViewController;
			if (root == null) { s.Line("(nothing on the screen)"); return s; }
			var modals = window.Presented;
			s.blocked = modals.Count > 0;
			root.Render(s);
			for (int i = 0; i < modals.Count; i++)
			{
				s.blocked = i < modals.Count - 1;
				s.Line("-- over it --");
				modals[i].Render(s);
			}
			lock (notices) foreach (var n in notices) s.Line("(" + n + ")");
			return s;
		}

		/// <summary>The screen as it stands now.</summary>
		public static string Text { get { MainThread.RunPending(); last = Render(); return last.text.ToString(); } }

		/// <summary>Runs one command the way the main loop does, then returns the screen.</summary>
		public static string Do(string command)
		{
			if (last == null) { var _ = Text; }
			Execute(command);
			return Text;
		}

		/// <summary>Runs the main thread's work until the screen satisfies the condition or the time is out.</summary>
		public static bool WaitFor(Func<string, bool> condition, int milliseconds = 10000)
		{
			var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
			while (true)
			{
				if (condition(Text)) return true;
				if (DateTime.UtcNow > end) return false;
				MainThread.RunOne(50);
			}
		}

		internal static bool Execute(string command)
		{
			lock (notices) notices.Clear();
			var parts = (command ?? "").Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) return true;
			switch (parts[0])
			{
				case "quit": return false;
				case "back": Back(); return true;
				case "tap":
				case "type":
					if (parts.Length < 2 || !int.TryParse(parts[1], out var n) || last == null || n < 1 || n > last.touchables.Count)
					{
						Console.WriteLine("no such number: " + command);
						return true;
					}
					last.touchables[n - 1](parts[0] == "type" ? (parts.Length > 2 ? parts[2] : "") : null);
					return true;
				case "watch":
					// The watch's request: the code's name, and an argument when given; the reply shows under the screen.
					var request = new NSDictionary { ["Request"] = new NSString(parts.Length > 1 ? parts[1] : "") };
					if (parts.Length > 2) request["Argument"] = new NSString(parts[2]);
					var app = UIApplication.SharedApplication;
					app.Delegate.HandleWatchKitExtensionRequest(app, request, reply => Notice("watch reply: " + string.Join(", ", reply.Select(r => r.Key + " = " + r.Value))));
					return true;
				case "delete":
					if (parts.Length < 2 || !int.TryParse(parts[1], out var d) || last == null || !last.deletions.TryGetValue(d, out var delete))
					{
						Console.WriteLine("nothing to delete: " + command);
						return true;
					}
					delete();
					return true;
				default:
					Console.WriteLine("commands: tap N, type N text, delete N, back, watch CODE [argument], quit");
					return true;
			}
		}

		/// <summary>
		/// The back gesture: back one screen in the topmost navigation stack, the presented one's first; where that
		/// stack holds one screen, dismisses the presented controller unless it is modal in presentation.
		/// </summary>
		static void Back()
		{
			var window = UIApplication.SharedApplication.KeyWindow;
			var top = window.Presented.LastOrDefault();
			var navs = new List<UINavigationController>();
			Collect(top ?? window.RootViewController, navs);
			var nav = navs.LastOrDefault(n => n.ViewControllers.Length > 1);
			if (nav != null) nav.PopViewController(true);
			else if (top != null && !top.ModalInPresentation) top.DismissViewController(true, null);
		}

		static void Collect(UIViewController vc, List<UINavigationController> navs)
		{
			if (vc == null) return;
			if (vc is UINavigationController nav) navs.Add(nav);
			foreach (var c in vc.VisibleChildren) Collect(c, navs);
		}

		/// <summary>The main loop: runs queued work, prints the screen when it changed, reads one command, until input ends or quit.</summary>
		internal static void RunLoop()
		{
			string printed = null;
			var commands = new System.Collections.Concurrent.BlockingCollection<string>();
			var want = new System.Threading.SemaphoreSlim(0);
			var reader = new System.Threading.Thread(() =>
			{
				while (true)
				{
					want.Wait();
					var line = Console.In.ReadLine();
					MainThread.Post(() => commands.Add(line ?? "quit"));
					if (line == null) return;
				}
			}) { IsBackground = true };
			reader.Start();
			bool asked = false;
			while (true)
			{
				try
				{
					var now = Text;
					if (now != printed) { Console.Write("\n" + now + "> "); printed = now; }
					if (commands.TryTake(out var cmd))
					{
						asked = false;
						if (!Execute(cmd)) return;
						printed = null;
						continue;
					}
					if (!asked) { asked = true; want.Release(); }
					MainThread.RunOne(-1);
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e);
					printed = null;
				}
			}
		}
	}
}
