// Stand-in for Foundation's NSStream, NSInputStream and NSOutputStream over a byte channel (an adapter's TCP connection).
using System;
using System.IO;
using System.Net.Sockets;

namespace Foundation
{
	public enum NSStreamStatus : ulong { NotOpen, Opening, Open, Reading, Writing, AtEnd, Closed, Error }

	public class NSStream : NSObject
	{
		internal Stream Channel;
		public NSStreamStatus Status { get; protected set; }
		public void Open() { if (Status == NSStreamStatus.NotOpen) Status = NSStreamStatus.Open; }
		public void Close() { Status = NSStreamStatus.Closed; Channel.Close(); }

		protected nint Transfer(Func<int> io)
		{
			try { return io(); }
			catch (Exception e) when (e is IOException || e is ObjectDisposedException) { Status = NSStreamStatus.Error; return -1; }
		}
	}

	public class NSInputStream : NSStream
	{
		internal NSInputStream(Stream channel) { Channel = channel; }
		public bool HasBytesAvailable() => Status == NSStreamStatus.Open && (!(Channel is NetworkStream n) || n.Socket.Connected && n.DataAvailable);
		public nint Read(byte[] buffer, nuint len)
		{
			var n = Transfer(() => Channel.Read(buffer, 0, (int)Math.Min(len, (nuint)buffer.Length)));
			if (n == 0) Status = NSStreamStatus.AtEnd;
			return n;
		}
	}

	public class NSOutputStream : NSStream
	{
		internal NSOutputStream(Stream channel) { Channel = channel; }
		public bool HasSpaceAvailable() => Status == NSStreamStatus.Open;
		/// <summary>
		/// Blocks until all len bytes are written and then reports len, unlike Foundation's
		/// write:maxLength:, which may accept fewer bytes and returns that smaller count.
		/// </summary>
		public nint Write(byte[] buffer, nuint len) => Transfer(() => { Channel.Write(buffer, 0, (int)len); return (int)len; });
	}
}
