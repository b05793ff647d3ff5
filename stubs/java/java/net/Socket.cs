// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
using System.Net.Sockets;

namespace java.net
{
	/// <summary>A TCP connection, over a .NET socket.</summary>
	public partial class Socket : java.lang.Object
	{
		private readonly global::System.Net.Sockets.Socket socket;

		/// <summary>Connects to that address and port.</summary>
		public Socket(InetAddress address, int port)
		{
			socket = new global::System.Net.Sockets.Socket(address.address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				socket.Connect(address.address, port);
			}
			catch (global::System.Net.Sockets.SocketException e)
			{
				socket.Close();
				throw new SocketException(e.Message);
			}
		}

		internal Socket(global::System.Net.Sockets.Socket accepted)
		{
			socket = accepted;
		}

		public java.io.InputStream getInputStream()
		{
			return new SocketInputStream(socket);
		}

		public java.io.OutputStream getOutputStream()
		{
			return new SocketOutputStream(socket);
		}

		public void close()
		{
			socket.Close();
		}
	}
}
