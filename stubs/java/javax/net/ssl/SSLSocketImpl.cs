// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace javax.net.ssl
{
	/// <summary>A TLS connection over .NET's SslStream: the client's side when made by a socket
	/// factory, the server's when accepted. The handshake runs at startHandshake or at the first
	/// read or write; once it has failed, the connection is shut down and says why.</summary>
	internal sealed class SSLSocketImpl : SSLSocket
	{
		private readonly SSLContext context;

		private readonly bool serverMode;

		private bool needClientAuth;

		private SslProtocols protocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;

		private readonly java.util.ArrayList listeners = new java.util.ArrayList();

		private SslStream stream;

		private java.io.IOException failure;

		internal SSLSocketImpl(SSLContext context, global::System.Net.Sockets.Socket accepted) : base(accepted)
		{
			this.context = context;
			serverMode = accepted != null;
		}

		public override void addHandshakeCompletedListener(HandshakeCompletedListener listener)
		{
			listeners.add(listener);
		}

		public override string[] getSupportedProtocols()
		{
			return new string[] { "TLSv1", "TLSv1.1", "TLSv1.2" };
		}

		public override void setEnabledProtocols(string[] protocols)
		{
			this.protocols = SslProtocols.None;
			foreach (string protocol in protocols)
			{
				this.protocols |= protocol == "TLSv1.2" ? SslProtocols.Tls12 : protocol == "TLSv1.1" ? SslProtocols.Tls11 : protocol == "TLSv1" ? SslProtocols.Tls : SslProtocols.None;
			}
		}

		/// <summary>.NET's TLS chooses the cipher suite itself; the list is not applied.</summary>
		public override void setEnabledCipherSuites(string[] suites)
		{
		}

		public override void setNeedClientAuth(bool need)
		{
			needClientAuth = need;
		}

		public override void setTcpNoDelay(bool on)
		{
			if (failure != null)
			{
				throw new java.net.SocketException("Connection has been shutdown: " + failure);
			}
			base.setTcpNoDelay(on);
		}

		public override void startHandshake()
		{
			HandshakeCompletedEvent completed;
			lock (this)
			{
				if (failure != null)
				{
					throw new java.net.SocketException("Connection has been shutdown: " + failure);
				}
				if (stream != null)
				{
					return;
				}
				SslStream ssl = new SslStream(new NetworkStream(socket, false), false, (sender, certificate, chain, errors) => (serverMode && !needClientAuth && certificate == null) || context.isTrusted(certificate, errors));
				try
				{
					if (serverMode)
					{
						ssl.AuthenticateAsServer(context.certificates[0], needClientAuth, protocols, false);
					}
					else
					{
						ssl.AuthenticateAsClient(((IPEndPoint)socket.RemoteEndPoint).Address.ToString(), context.certificates, protocols, false);
					}
				}
				catch (global::System.Exception e) when (e is AuthenticationException || e is global::System.IO.IOException)
				{
					failure = new SSLHandshakeException(e.InnerException == null ? e.Message : e.Message + " " + e.InnerException.Message);
					close();
					throw failure;
				}
				stream = ssl;
				X509Certificate peer = ssl.RemoteCertificate;
				completed = new HandshakeCompletedEvent(this, ssl.SslProtocol + " " + ssl.CipherAlgorithm + " " + ssl.HashAlgorithm + " " + ssl.KeyExchangeAlgorithm,
					peer == null ? null : new javax.security.auth.x500.X500Principal(new X509Certificate2(peer).SubjectName));
			}
			for (int i = 0; i < listeners.size(); i++)
			{
				((HandshakeCompletedListener)listeners.get(i)).handshakeCompleted(completed);
			}
		}

		internal override global::System.IO.Stream dataStream()
		{
			startHandshake();
			return stream;
		}
	}
}
