// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
using System.Net.Sockets;

namespace java.net
{
	/// <summary>What a socket reads, as Java's package-private stream class gives it.</summary>
	internal sealed class SocketInputStream : java.io.InputStream
	{
		private readonly NetworkStream stream;

		internal SocketInputStream(global::System.Net.Sockets.Socket socket)
		{
			stream = new NetworkStream(socket, false);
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
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.ObjectDisposedException)
			{
				throw new SocketException(e is global::System.ObjectDisposedException ? "Socket closed" : e.Message);
			}
		}
	}
}
