// Stand-in for the Foundation types the app uses: URLs, the bundle (the program's folder), user defaults (a file in Library), dates and strings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Foundation
{
	public class NSUrl : NSObject
	{
		/// <summary>
		/// The string is not parsed here, so Path stays null unless FromFilename built the URL,
		/// whereas Foundation's NSUrl takes the path from any URL.
		/// </summary>
		public NSUrl(string urlString) { AbsoluteString = urlString; }
		public static NSUrl FromFilename(string path) => new NSUrl("file://" + path) { Path = path };
		public static NSUrl FromString(string s) => new NSUrl(s);
		public string AbsoluteString { get; private set; }
		public string Path { get; private set; }
		public override string ToString() => AbsoluteString;
		public override string Description => AbsoluteString;
	}

	public class NSBundle : NSObject
	{
		public static NSBundle MainBundle { get; } = new NSBundle();
		public string BundlePath => AppContext.BaseDirectory.TrimEnd('/');
		public string ResourcePath => BundlePath;
		public string BundleIdentifier => "com.welmebex." + (System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "app").ToLowerInvariant();
		/// <summary>
		/// Always empty here, and ObjectForInfoDictionary always gives null, where a real bundle
		/// reads its Info.plist.
		/// </summary>
		public NSDictionary InfoDictionary => new NSDictionary();
		/// <summary>
		/// No localization table is read here: the key, or the given value, comes back as is, where
		/// NSBundle looks it up first.
		/// </summary>
		public string LocalizedString(string key, string comment) => key;
		public string LocalizedString(string key, string value, string table) => string.IsNullOrEmpty(value) ? key : value;
		public string PathForResource(string name, string ofType)
		{
			var path = System.IO.Path.Combine(BundlePath, string.IsNullOrEmpty(ofType) ? name : name + "." + ofType.TrimStart('.'));
			return File.Exists(path) ? path : null;
		}
		public NSObject ObjectForInfoDictionary(string key) => null;
	}

	public class NSString : NSObject
	{
		readonly string value;
		public NSString(string s) { value = s; }
		public static implicit operator string(NSString s) => s?.value;
		public static explicit operator NSString(string s) => s == null ? null : new NSString(s);
		public static IntPtr CreateNative(string str) => str == null ? IntPtr.Zero : new NSString(str).Handle;
		public static void ReleaseNative(IntPtr handle) => ObjCRuntime.Runtime.Release(handle);
		public static string FromHandle(IntPtr handle) => ObjCRuntime.Runtime.GetNSObject<NSString>(handle)?.value;
		public override string ToString() => value;
		public override bool Equals(object obj) => obj is NSString s && s.value == value;
		public override int GetHashCode() => value?.GetHashCode() ?? 0;
	}

	public class NSNumber : NSObject
	{
		readonly double value;
		public NSNumber(double v) { value = v; }
		public NSNumber(int v) { value = v; }
		public NSNumber(bool v) { value = v ? 1 : 0; }
		public static NSNumber FromInt32(int v) => new NSNumber(v);
		public static NSNumber FromDouble(double v) => new NSNumber(v);
		public static NSNumber FromBoolean(bool v) => new NSNumber(v);
		public int Int32Value => (int)value;
		public long Int64Value => (long)value;
		public double DoubleValue => value;
		public bool BoolValue => value != 0;
		public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
	}

	public class NSDictionary : NSObject, IEnumerable<KeyValuePair<NSObject, NSObject>>
	{
		protected readonly Dictionary<NSObject, NSObject> items = new Dictionary<NSObject, NSObject>();
		public NSDictionary() { }
		public static NSDictionary FromObjectAndKey(NSObject obj, NSObject key) { var d = new NSDictionary(); d.items[key] = obj; return d; }
		public NSObject this[NSObject key] { get => items.TryGetValue(key, out var v) ? v : null; set => items[key] = value; }
		public NSObject this[string key] { get => ObjectForKey(new NSString(key)); set => items[new NSString(key)] = value; }
		public NSObject ObjectForKey(NSObject key) => items.TryGetValue(key, out var v) ? v : null;
		public bool ContainsKey(NSObject key) => items.ContainsKey(key);
		public int Count => items.Count;
		public NSObject[] Keys => items.Keys.ToArray();
		public IEnumerator<KeyValuePair<NSObject, NSObject>> GetEnumerator() => items.GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();
	}

	public class NSMutableDictionary : NSDictionary
	{
		public void Add(NSObject key, NSObject value) => items[key] = value;
		public void SetValueForKey(NSObject value, NSString key) => items[key] = value;
	}

	public class NSDate : NSObject
	{
		/// <summary>
		/// A DateTime of unspecified kind is taken as local time here, where Xamarin's
		/// DateTime-to-NSDate conversion throws for it.
		/// </summary>
		public NSDate(DateTime utc) { Value = utc.ToUniversalTime(); }
		public DateTime Value { get; }
		public static NSDate Now => new NSDate(DateTime.UtcNow);
		public static NSDate FromTimeIntervalSinceNow(double seconds) => new NSDate(DateTime.UtcNow.AddSeconds(seconds));
		public double SecondsSinceReferenceDate => (Value - new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		public static implicit operator DateTime(NSDate d) => d.Value;
		public static implicit operator NSDate(DateTime d) => new NSDate(d);
		public override string ToString() => Value.ToString("u", CultureInfo.InvariantCulture);
	}

	public class NSIndexPath : NSObject
	{
		public static NSIndexPath FromRowSection(nint row, nint section) => new NSIndexPath { Row = (int)row, Section = (int)section };
		public static NSIndexPath FromItemSection(nint item, nint section) => FromRowSection(item, section);
		public int Row { get; private set; }
		public int Section { get; private set; }
	}

	public class NSError : NSObject
	{
		public NSError(NSString domain, nint code) : this(domain, code, null) { }
		public NSError(NSString domain, nint code, NSDictionary userInfo) { Domain = domain; Code = code; UserInfo = userInfo; }
		public string Domain { get; }
		public nint Code { get; }
		public NSDictionary UserInfo { get; }
		public string LocalizedDescription { get; set; }
		public override string ToString() => LocalizedDescription ?? $"{Domain} error {Code}";
	}

	public class NSAutoreleasePool : NSObject { }

	/// <summary>Keeps its values in a file in Library/Preferences, so they survive a restart.</summary>
	public class NSUserDefaults : NSObject
	{
		static NSUserDefaults standard;
		readonly string path;
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		NSUserDefaults(string path)
		{
			this.path = path;
			if (File.Exists(path))
				foreach (var line in File.ReadAllLines(path))
				{
					var tab = line.IndexOf('\t');
					if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
				}
		}

		public static NSUserDefaults StandardUserDefaults
		{
			get
			{
				var p = Path.Combine(NSFileManager.LibraryDirectory, "Preferences", NSBundle.MainBundle.BundleIdentifier + ".defaults");
				lock (typeof(NSUserDefaults))
				{
					if (standard == null || standard.path != p) standard = new NSUserDefaults(p);
					return standard;
				}
			}
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s) => s.Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");

		void Set(string key, string value)
		{
			lock (values)
			{
				if (value == null) values.Remove(key); else values[key] = value;
				// Every change rewrites the whole file at once, where NSUserDefaults keeps changes
				// in memory and saves them later.
				Synchronize();
			}
		}

		string Get(string key) { lock (values) return values.TryGetValue(key, out var v) ? v : null; }

		public bool Synchronize()
		{
			lock (values)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllLines(path, values.Select(kv => Escape(kv.Key) + "\t" + Escape(kv.Value)));
			}
			return true;
		}

		public void SetString(string value, string defaultName) => Set(defaultName, value);
		public void SetInt(nint value, string defaultName) => Set(defaultName, ((long)value).ToString(CultureInfo.InvariantCulture));
		public void SetBool(bool value, string defaultName) => Set(defaultName, value ? "1" : "0");
		public void SetDouble(double value, string defaultName) => Set(defaultName, value.ToString("R", CultureInfo.InvariantCulture));
		public void SetFloat(float value, string defaultName) => Set(defaultName, value.ToString("R", CultureInfo.InvariantCulture));
		public void RemoveObject(string defaultName) => Set(defaultName, null);

		public string StringForKey(string defaultName) => Get(defaultName);
		public nint IntForKey(string defaultName) => long.TryParse(Get(defaultName), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? (nint)v : 0;
		/// <summary>
		/// Only the stored text 1 reads as true here; NSUserDefaults also takes strings such as YES
		/// or true and any non-zero number.
		/// </summary>
		public bool BoolForKey(string defaultName) => Get(defaultName) == "1";
		public double DoubleForKey(string defaultName) => double.TryParse(Get(defaultName), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;
		public float FloatForKey(string defaultName) => (float)DoubleForKey(defaultName);
		public NSObject ValueForKey(NSString key) => Get(key) is string s ? new NSString(s) : null;
		public NSObject this[string key] => ValueForKey(new NSString(key));
		public NSDictionary ToDictionary() { var d = new NSDictionary(); lock (values) foreach (var kv in values) d[kv.Key] = new NSString(kv.Value); return d; }
	}

	public enum NSSearchPathDirectory { DocumentDirectory = 9, LibraryDirectory = 5, CachesDirectory = 13 }
	public enum NSSearchPathDomain { User = 1 }

	/// <summary>The app's folders: Documents and Library under $HOME.</summary>
	public class NSFileManager : NSObject
	{
		public static NSFileManager DefaultManager { get; } = new NSFileManager();
		static string Home => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
		internal static string DocumentsDirectory => Path.Combine(Home, "Documents");
		internal static string LibraryDirectory => Path.Combine(Home, "Library");

		public NSUrl[] GetUrls(NSSearchPathDirectory directory, NSSearchPathDomain domains)
		{
			var p = directory == NSSearchPathDirectory.DocumentDirectory ? DocumentsDirectory
				: directory == NSSearchPathDirectory.CachesDirectory ? Path.Combine(LibraryDirectory, "Caches") : LibraryDirectory;
			Directory.CreateDirectory(p);
			return new[] { NSUrl.FromFilename(p) };
		}
	}
}

namespace Foundation
{
	public class NSData : NSObject
	{
		readonly byte[] bytes;
		NSData(byte[] bytes) { this.bytes = bytes; }
		public static NSData FromFile(string path) => System.IO.File.Exists(path) ? new NSData(System.IO.File.ReadAllBytes(path)) : null;
		/// <summary>
		/// The array is kept, not copied, so later writes to it show through, whereas Xamarin's
		/// FromArray copies the bytes.
		/// </summary>
		public static NSData FromArray(byte[] buffer) => new NSData(buffer);
		public static NSData FromString(string s) => new NSData(System.Text.Encoding.UTF8.GetBytes(s));
		public nuint Length => (nuint)bytes.Length;
		public byte[] ToArray() => (byte[])bytes.Clone();
	}
}

namespace Foundation
{
	public class NSUuid : NSObject
	{
		readonly Guid guid;
		public NSUuid() { guid = Guid.NewGuid(); }
		public NSUuid(string str) { guid = Guid.Parse(str); }
		/// <summary>
		/// Guid reads the first eight bytes as little-endian groups, so AsString shows them
		/// reordered, unlike NSUuid, which keeps the bytes in order.
		/// </summary>
		public NSUuid(byte[] bytes) { guid = new Guid(bytes); }
		public string AsString() => guid.ToString().ToUpperInvariant();
		public override bool Equals(object obj) => obj is NSUuid u && u.guid == guid;
		public override int GetHashCode() => guid.GetHashCode();
	}
}
