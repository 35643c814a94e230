// Stand-in for the iOS keychain (Security): generic passwords kept in a file in Library, one line for each service and account.
using System;
using System.IO;
using System.Linq;
using Foundation;

namespace Security
{
	public enum SecKind { GenericPassword }

	public enum SecStatusCode { Success = 0, DuplicateItem = -25299, ItemNotFound = -25300 }

	public class SecRecord
	{
		/// <summary>
		/// The kind is ignored here, unlike Xamarin.iOS, which stores it as the item's class.
		/// </summary>
		public SecRecord(SecKind secKind) { }
		public string Service { get; set; }
		public string Account { get; set; }
		public NSData ValueData { get; set; }
	}

	public static class SecKeyChain
	{
		/// <summary>
		/// Items are lines of a plain file in Library; the iOS keychain keeps them in the system
		/// instead.
		/// </summary>
		static string FilePath => Path.Combine(NSFileManager.LibraryDirectory, "Keychain");
		static string[][] Items => File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToArray() : new string[0][];
		static bool Matches(string[] item, SecRecord r) => item[0] == r.Service && item[1] == r.Account;

		public static SecRecord QueryAsRecord(SecRecord query, out SecStatusCode result)
		{
			var item = Items.FirstOrDefault(i => Matches(i, query));
			result = item == null ? SecStatusCode.ItemNotFound : SecStatusCode.Success;
			return item == null ? null : new SecRecord(SecKind.GenericPassword) { Service = item[0], Account = item[1], ValueData = NSData.FromArray(Convert.FromBase64String(item[2])) };
		}

		public static SecStatusCode Add(SecRecord record)
		{
			if (Items.Any(i => Matches(i, record))) return SecStatusCode.DuplicateItem;
			Directory.CreateDirectory(NSFileManager.LibraryDirectory);
			File.AppendAllLines(FilePath, new[] { record.Service + "\t" + record.Account + "\t" + Convert.ToBase64String(record.ValueData.ToArray()) });
			return SecStatusCode.Success;
		}

		public static SecStatusCode Remove(SecRecord record)
		{
			var items = Items;
			if (!items.Any(i => Matches(i, record))) return SecStatusCode.ItemNotFound;
			File.WriteAllLines(FilePath, items.Where(i => !Matches(i, record)).Select(i => string.Join("\t", i)));
			return SecStatusCode.Success;
		}
	}
}
