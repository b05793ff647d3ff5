// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	/// <summary>A TLS connection; its factory gives the concrete class.</summary>
	public abstract partial class SSLSocket : java.net.Socket
	{
		/// <summary>Unconnected (connect() connects it), or over a connection a server accepted.</summary>
		internal SSLSocket(global::System.Net.Sockets.Socket accepted) : base(accepted)
		{
		}

		public abstract void addHandshakeCompletedListener(HandshakeCompletedListener listener);

		public abstract string[] getSupportedProtocols();

		public abstract void setEnabledProtocols(string[] protocols);

		public abstract void setEnabledCipherSuites(string[] suites);

		public abstract void setNeedClientAuth(bool need);

		public abstract void startHandshake();
	}
}
