// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	/// <summary>A listening socket whose connections speak TLS, the server's side of the handshake.</summary>
	public partial class SSLServerSocket : java.net.ServerSocket
	{
		private readonly SSLContext context;

		private bool needClientAuth;

		internal SSLServerSocket(SSLContext context, int port, int backlog, java.net.InetAddress bindAddr) : base(port, backlog, bindAddr)
		{
			this.context = context;
		}

		public void setNeedClientAuth(bool need)
		{
			needClientAuth = need;
		}

		/// <summary>The next connection; its handshake runs at its first read or write.</summary>
		public override java.net.Socket accept()
		{
			SSLSocketImpl socket = new SSLSocketImpl(context, base.accept().socket);
			socket.setNeedClientAuth(needClientAuth);
			return socket;
		}
	}
}
