// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
using System.Net;
using System.Net.Sockets;

namespace java.net
{
	/// <summary>A listening TCP socket, over a .NET socket; like Java's on Unix, it may reuse a
	/// port that was just left.</summary>
	public partial class ServerSocket : java.lang.Object
	{
		private readonly global::System.Net.Sockets.Socket socket;

		/// <summary>Listens on that port (0: any free one) of that local address.</summary>
		public ServerSocket(int port, int backlog, InetAddress bindAddr)
		{
			socket = new global::System.Net.Sockets.Socket(bindAddr.address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				socket.Bind(new IPEndPoint(bindAddr.address, port));
				socket.Listen(backlog < 1 ? 50 : backlog);
			}
			catch (global::System.Net.Sockets.SocketException e)
			{
				socket.Close();
				throw new SocketException(e.Message);
			}
		}

		/// <summary>Waits for the next connection; throws SocketException once closed.</summary>
		public virtual Socket accept()
		{
			try
			{
				return new Socket(socket.Accept());
			}
			catch (global::System.Exception e) when (e is global::System.Net.Sockets.SocketException || e is global::System.ObjectDisposedException)
			{
				throw new SocketException(e is global::System.ObjectDisposedException ? "Socket closed" : e.Message);
			}
		}

		public int getLocalPort()
		{
			return ((IPEndPoint)socket.LocalEndPoint).Port;
		}

		public void close()
		{
			socket.Close();
		}
	}
}
