// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	/// <summary>Tells a listener that a TLS handshake completed.</summary>
	public partial class HandshakeCompletedEvent : java.lang.Object
	{
		private readonly string cipherSuite;

		private readonly java.security.Principal peer;

		internal HandshakeCompletedEvent(SSLSocket socket, string cipherSuite, java.security.Principal peer)
		{
			this.cipherSuite = cipherSuite;
			this.peer = peer;
		}

		/// <summary>What .NET says of the connection: its protocol, cipher, hash and key exchange.</summary>
		public string getCipherSuite()
		{
			return cipherSuite;
		}

		public java.security.Principal getPeerPrincipal()
		{
			return peer;
		}
	}
}
