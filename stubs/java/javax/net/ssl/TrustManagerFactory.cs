// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
using System.Security.Cryptography.X509Certificates;

namespace javax.net.ssl
{
	/// <summary>Makes the trust manager of a key store's certificates.</summary>
	public partial class TrustManagerFactory : java.lang.Object
	{
		internal sealed class X509TrustManager : java.lang.Object, TrustManager
		{
			internal readonly X509Certificate2Collection trusted = new X509Certificate2Collection();
		}

		private X509TrustManager manager;

		public static TrustManagerFactory getInstance(string algorithm)
		{
			return new TrustManagerFactory();
		}

		public void init(java.security.KeyStore ks)
		{
			manager = new X509TrustManager();
			for (java.util.Enumeration aliases = ks.aliases(); aliases.hasMoreElements(); )
			{
				manager.trusted.Add(((java.security.cert.X509Certificate)ks.getCertificate((string)aliases.nextElement())).certificate);
			}
		}

		public TrustManager[] getTrustManagers()
		{
			return new TrustManager[] { manager };
		}
	}
}
