// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
using System.Net.Sockets;

namespace java.net
{
	/// <summary>A TCP connection, over a .NET socket.</summary>
	public partial class Socket : java.lang.Object
	{
		private global::System.Net.Sockets.Socket socket;

		/// <summary>An unconnected socket; connect() connects it.</summary>
		public Socket()
		{
		}

		/// <summary>Connects to that address and port.</summary>
		public Socket(InetAddress address, int port)
		{
			connect(new InetSocketAddress(address, port), 0);
		}

		/// <summary>Connects to that host and port.</summary>
		public Socket(string host, int port) : this(InetAddress.getByName(host), port)
		{
		}

		internal Socket(global::System.Net.Sockets.Socket accepted)
		{
			socket = accepted;
		}

		public virtual void connect(SocketAddress endpoint)
		{
			connect(endpoint, 0);
		}

		/// <summary>Connects within timeout milliseconds (0: as long as the system allows).</summary>
		public virtual void connect(SocketAddress endpoint, int timeout)
		{
			InetSocketAddress target = (InetSocketAddress)endpoint;
			global::System.Net.Sockets.Socket connecting = new global::System.Net.Sockets.Socket(target.address.address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				if (timeout == 0)
				{
					connecting.Connect(target.address.address, target.port);
				}
				else
				{
					global::System.IAsyncResult pending = connecting.BeginConnect(target.address.address, target.port, null, null);
					if (!pending.AsyncWaitHandle.WaitOne(timeout))
					{
						throw new SocketTimeoutException("connect timed out");
					}
					connecting.EndConnect(pending);
				}
			}
			catch (global::System.Net.Sockets.SocketException e)
			{
				connecting.Close();
				throw new SocketException(e.Message);
			}
			catch (SocketTimeoutException)
			{
				connecting.Close();
				throw;
			}
			socket = connecting;
		}

		public virtual void setTcpNoDelay(bool on)
		{
			socket.NoDelay = on;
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
			socket?.Close();
		}
	}
}
