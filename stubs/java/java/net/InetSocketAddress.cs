// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
namespace java.net
{
	/// <summary>An IP address (or a host name, resolved when made) and a port.</summary>
	public partial class InetSocketAddress : SocketAddress
	{
		internal readonly InetAddress address;

		internal readonly int port;

		public InetSocketAddress(InetAddress address, int port)
		{
			this.address = address;
			this.port = port;
		}

		public InetSocketAddress(string hostname, int port)
			: this(InetAddress.getByName(hostname), port)
		{
		}
	}
}
