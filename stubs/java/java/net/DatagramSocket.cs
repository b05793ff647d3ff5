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

		/// <summary>How long receive waits, in milliseconds (0: without end).</summary>
		public virtual void setSoTimeout(int timeout)
		{
			socket.ReceiveTimeout = timeout;
		}

		/// <summary>Waits for a datagram and puts it, its length and its sender into p; a wait past the timeout
		/// throws SocketTimeoutException.</summary>
		public virtual void receive(DatagramPacket p)
		{
			EndPoint from = new IPEndPoint(IPAddress.Any, 0);
			try
			{
				p.length = socket.ReceiveFrom(p.buf, 0, p.buf.Length, SocketFlags.None, ref from);
			}
			catch (global::System.Net.Sockets.SocketException e)
			{
				if (e.SocketErrorCode == SocketError.TimedOut || e.SocketErrorCode == SocketError.WouldBlock)
				{
					throw new SocketTimeoutException("Receive timed out");
				}
				throw new SocketException(e.Message);
			}
			p.address = InetAddress.getByName(((IPEndPoint)from).Address.ToString());
			p.port = ((IPEndPoint)from).Port;
		}

		public virtual void close()
		{
			socket.Close();
		}
	}
}
