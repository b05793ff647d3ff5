// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
using System.Net;
using System.Net.Sockets;

namespace java.net
{
	/// <summary>A UDP socket on any free local port, over a .NET socket.</summary>
	public partial class DatagramSocket : java.lang.Object
	{
		private readonly global::System.Net.Sockets.Socket socket;

		public DatagramSocket()
		{
			try
			{
				socket = new global::System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				socket.Bind(new IPEndPoint(IPAddress.Any, 0));
			}
			catch (global::System.Net.Sockets.SocketException e)
			{
				throw new SocketException(e.Message);
			}
		}

		public virtual void send(DatagramPacket p)
		{
			try
			{
				socket.SendTo(p.buf, 0, p.length, SocketFlags.None, new IPEndPoint(p.address.address, p.port));
			}
			catch (global::System.Exception e) when (e is global::System.Net.Sockets.SocketException || e is global::System.ObjectDisposedException)
			{
				throw new SocketException(e.Message);
			}
		}

		public virtual void close()
		{
			socket.Close();
		}
	}
}
