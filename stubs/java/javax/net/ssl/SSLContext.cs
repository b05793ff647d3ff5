// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace javax.net.ssl
{
	/// <summary>The certificates a TLS endpoint shows and trusts, and the factories of its sockets,
	/// over .NET's SslStream.</summary>
	public partial class SSLContext : java.lang.Object
	{
		internal readonly X509Certificate2Collection certificates = new X509Certificate2Collection();

		// Null: the system's trust, as .NET checks it.
		internal X509Certificate2Collection trusted;

		public static SSLContext getInstance(string protocol)
		{
			return new SSLContext();
		}

		public void init(KeyManager[] km, TrustManager[] tm, java.security.SecureRandom random)
		{
			foreach (KeyManager manager in km ?? new KeyManager[0])
			{
				certificates.AddRange(((KeyManagerFactory.X509KeyManager)manager).certificates);
			}
			if (tm != null)
			{
				trusted = new X509Certificate2Collection();
				foreach (TrustManager manager in tm)
				{
					trusted.AddRange(((TrustManagerFactory.X509TrustManager)manager).trusted);
				}
			}
		}

		public SSLSocketFactory getSocketFactory()
		{
			return new SSLSocketFactoryImpl(this);
		}

		public SSLServerSocketFactory getServerSocketFactory()
		{
			return new SSLServerSocketFactory(this);
		}

		/// <summary>Whether the peer's certificate chains to a trusted certificate (as Java, the
		/// host name is not checked).</summary>
		internal bool isTrusted(X509Certificate peer, SslPolicyErrors errors)
		{
			if (peer == null)
			{
				return false;
			}
			if (trusted == null)
			{
				return (errors & ~SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.None;
			}
			X509Chain chain = new X509Chain();
			chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
			chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
			chain.ChainPolicy.ExtraStore.AddRange(trusted);
			if (!chain.Build(new X509Certificate2(peer)))
			{
				return false;
			}
			foreach (X509ChainElement element in chain.ChainElements)
			{
				foreach (X509Certificate2 anchor in trusted)
				{
					if (anchor.Thumbprint == element.Certificate.Thumbprint)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
