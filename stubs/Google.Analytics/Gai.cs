// Stand-in for the Google Analytics SDK: the trackers keep what they were sent here, and write each hit as a line to Library/analytics.log; nothing leaves the machine.
using System.Collections.Generic;
using System.IO;
using Foundation;

namespace Google.Analytics
{
	public interface ITracker
	{
		void Set(string parameterName, string value);
	}

	public static class GaiConstants
	{
		public const string ScreenName = "&cd";
	}

	public class Gai
	{
		readonly Dictionary<string, ITracker> trackers = new Dictionary<string, ITracker>();
		public static Gai SharedInstance { get; } = new Gai();
		public double DispatchInterval { get; set; }

		/// <summary>Everything the trackers were sent, as "trackingId parameter=value".</summary>
		public readonly List<string> Sent = new List<string>();

		public ITracker GetTracker(string name, string trackingId)
		{
			lock (trackers)
			{
				if (!trackers.TryGetValue(name, out var tracker)) trackers[name] = tracker = new Tracker(this, trackingId);
				return tracker;
			}
		}

		class Tracker : ITracker
		{
			readonly Gai gai;
			readonly string trackingId;
			public Tracker(Gai gai, string trackingId) { this.gai = gai; this.trackingId = trackingId; }
			public void Set(string parameterName, string value)
			{
				var hit = trackingId + " " + parameterName + "=" + value;
				lock (gai.Sent)
				{
					gai.Sent.Add(hit);
					Directory.CreateDirectory(NSFileManager.LibraryDirectory);
					File.AppendAllText(Path.Combine(NSFileManager.LibraryDirectory, "analytics.log"), hit + "\n");
				}
			}
		}
	}
}
