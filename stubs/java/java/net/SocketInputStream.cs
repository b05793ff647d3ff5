// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
using System.Net.Sockets;

namespace java.net
{
	/// <summary>What a socket reads, as Java's package-private stream class gives it.</summary>
	internal sealed class SocketInputStream : java.io.InputStream
	{
		private readonly Socket owner;

		private global::System.IO.Stream opened;

		internal SocketInputStream(Socket owner)
		{
			this.owner = owner;
		}

		private global::System.IO.Stream stream
		{
			get { return opened ?? (opened = owner.dataStream()); }
		}

		public override int read()
		{
			byte[] b = new byte[1];
			return read(b, 0, 1) == 1 ? b[0] : -1;
		}

		public override int read(byte[] b, int off, int len)
		{
			try
			{
				int n = stream.Read(b, off, len);
				return n == 0 && len > 0 ? -1 : n;
			}
			catch (global::System.IO.IOException e) when (e.InnerException is global::System.Net.Sockets.SocketException && ((global::System.Net.Sockets.SocketException)e.InnerException).SocketErrorCode == SocketError.TimedOut)
			{
				throw new SocketTimeoutException("Read timed out");
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.ObjectDisposedException || e is global::System.AggregateException)
			{
				throw new SocketException(e is global::System.ObjectDisposedException ? "Socket closed" : e.Message);
			}
		}
	}
}
