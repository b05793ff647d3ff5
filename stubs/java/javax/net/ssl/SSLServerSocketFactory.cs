// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	/// <summary>Makes the listening sockets of an SSLContext.</summary>
	public partial class SSLServerSocketFactory : java.lang.Object
	{
		private readonly SSLContext context;

		internal SSLServerSocketFactory(SSLContext context)
		{
			this.context = context;
		}

		public java.net.ServerSocket createServerSocket(int port, int backlog, java.net.InetAddress ifAddress)
		{
			return new SSLServerSocket(context, port, backlog, ifAddress);
		}
	}
}
