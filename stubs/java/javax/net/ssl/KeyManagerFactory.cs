// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
using System.Security.Cryptography.X509Certificates;

namespace javax.net.ssl
{
	/// <summary>Makes the key manager of a key store's key entries.</summary>
	public partial class KeyManagerFactory : java.lang.Object
	{
		internal sealed class X509KeyManager : java.lang.Object, KeyManager
		{
			internal readonly X509Certificate2Collection certificates = new X509Certificate2Collection();
		}

		private X509KeyManager manager;

		public static KeyManagerFactory getInstance(string algorithm)
		{
			return new KeyManagerFactory();
		}

		public void init(java.security.KeyStore ks, char[] password)
		{
			manager = new X509KeyManager();
			for (java.util.Enumeration aliases = ks.aliases(); aliases.hasMoreElements(); )
			{
				string alias = (string)aliases.nextElement();
				if (ks.isKeyEntry(alias))
				{
					manager.certificates.Add(ks.toCertificate2(alias));
				}
			}
		}

		public KeyManager[] getKeyManagers()
		{
			return new KeyManager[] { manager };
		}
	}
}
