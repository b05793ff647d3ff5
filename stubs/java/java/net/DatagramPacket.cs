// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
namespace java.net
{
	/// <summary>A datagram: length bytes of buf, to send to or received from address and port.</summary>
	public partial class DatagramPacket : java.lang.Object
	{
		internal readonly byte[] buf;
		internal int length;
		internal InetAddress address;
		internal int port;

		/// <summary>A packet to receive into buf, at most length bytes.</summary>
		public DatagramPacket(byte[] buf, int length)
		{
			this.buf = buf;
			this.length = length;
		}

		public DatagramPacket(byte[] buf, int length, InetAddress address, int port)
		{
			this.buf = buf;
			this.length = length;
			this.address = address;
			this.port = port;
		}

		public virtual byte[] getData()
		{
			return buf;
		}

		public virtual int getLength()
		{
			return length;
		}

		public virtual InetAddress getAddress()
		{
			return address;
		}

		public virtual int getPort()
		{
			return port;
		}
	}
}
