using System;
using System.IO;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// A link to an adapter as a stream: bytes go out and come back, nothing seeks.
	/// </summary>
	public abstract class LinkStream : Stream
	{
		public override bool CanRead => true;
		public override bool CanSeek => false;
		public override bool CanWrite => true;
		public override long Length => throw new NotSupportedException();
		public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
		public override void Flush() { }
		public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
		public override void SetLength(long value) => throw new NotSupportedException();
	}
}
