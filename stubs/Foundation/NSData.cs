// Stand-in for Foundation's NSData: bytes, read from a file.
using System.IO;

namespace Foundation
{
	public class NSData : NSObject
	{
		readonly byte[] bytes;
		NSData(byte[] bytes) { this.bytes = bytes; }
		public static NSData FromFile(string path) => File.Exists(path) ? new NSData(File.ReadAllBytes(path)) : null;
	}
}
