// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
namespace java.net
{
	/// <summary>A datagram to send: length bytes of buf, for address and port.</summary>
	public partial class DatagramPacket : java.lang.Object
	{
		internal readonly byte[] buf;
		internal readonly int length;
		internal readonly InetAddress address;
		internal readonly int port;

		public DatagramPacket(byte[] buf, int length, InetAddress address, int port)
		{
			this.buf = buf;
			this.length = length;
			this.address = address;
			this.port = port;
		}
	}
}
