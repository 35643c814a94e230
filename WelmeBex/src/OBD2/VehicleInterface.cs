using System;
using System.IO;
using System.Text;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// A way to the adapter: it opens a byte stream to it, and carries a request line out and the
	/// answer back up to the adapter's '>' prompt.
	/// </summary>
	public abstract class VehicleInterface
	{
		private Stream stream;

		protected abstract Stream OpenStream();

		public bool IsOpen => stream != null;

		public virtual void Connect()
		{
			if (stream == null) stream = OpenStream();
		}

		public virtual void Disconnect()
		{
			var s = stream;
			stream = null;
			if (s != null) s.Dispose();
		}

		/// <summary>
		/// Sends one request and returns the answer's lines, without the prompt.
		/// </summary>
		public string SendCommand(string request, int timeoutMilliseconds)
		{
			var s = stream;
			if (s == null) throw new IOException("The interface is not connected.");
			var bytes = Encoding.ASCII.GetBytes(request + "\r");
			s.Write(bytes, 0, bytes.Length);
			s.Flush();
			var answer = new StringBuilder();
			var end = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
			var buffer = new byte[256];
			while (true)
			{
				if (DateTime.UtcNow > end) throw new TimeoutException("No answer to " + request);
				var n = s.Read(buffer, 0, buffer.Length);
				if (n <= 0) throw new IOException("The adapter closed the connection.");
				answer.Append(Encoding.ASCII.GetString(buffer, 0, n));
				var text = answer.ToString();
				var prompt = text.IndexOf('>');
				if (prompt >= 0) return text.Substring(0, prompt).Replace("\r", "\n").Trim();
			}
		}
	}
}
