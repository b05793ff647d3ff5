// Stand-in for the Java class library (java.security), built on .NET: only the members that the project's code calls.
using Org.BouncyCastle.Pkcs;

namespace java.security
{
	/// <summary>A PKCS#12 key store (BouncyCastle's, since Mono cannot join a certificate and its
	/// key): key entries with their certificate chains, and trusted certificates.</summary>
	public partial class KeyStore : java.lang.Object
	{
		private Pkcs12Store entries;

		public static KeyStore getInstance(string type)
		{
			if (!"PKCS12".Equals(type))
			{
				throw new GeneralSecurityException(type + " not found", null);
			}
			return new KeyStore();
		}

		/// <summary>Reads the store from the stream (null: an empty store); a wrong password or a
		/// damaged store throws IOException.</summary>
		public void load(java.io.InputStream stream, char[] password)
		{
			entries = new Pkcs12StoreBuilder().Build();
			if (stream == null)
			{
				return;
			}
			global::System.IO.MemoryStream bytes = new global::System.IO.MemoryStream();
			byte[] buffer = new byte[4096];
			for (int n; (n = stream.read(buffer, 0, buffer.Length)) > 0; )
			{
				bytes.Write(buffer, 0, n);
			}
			bytes.Position = 0;
			try
			{
				entries.Load(bytes, password);
			}
			catch (global::System.Exception e) when (!(e is java.lang.Throwable))
			{
				throw new java.io.IOException(e.Message, e);
			}
		}

		public void store(java.io.OutputStream stream, char[] password)
		{
			byte[] bytes = toBytes(entries, password);
			stream.write(bytes, 0, bytes.Length);
			stream.flush();
		}

		private static byte[] toBytes(Pkcs12Store pkcs12, char[] password)
		{
			global::System.IO.MemoryStream bytes = new global::System.IO.MemoryStream();
			pkcs12.Save(bytes, password, new Org.BouncyCastle.Security.SecureRandom());
			return bytes.ToArray();
		}

		public java.util.Enumeration aliases()
		{
			return new java.util.ArrayEnumeration(global::System.Linq.Enumerable.ToArray<object>(entries.Aliases));
		}

		public bool containsAlias(string alias)
		{
			return entries.ContainsAlias(alias);
		}

		public bool isKeyEntry(string alias)
		{
			return entries.IsKeyEntry(alias);
		}

		public void deleteEntry(string alias)
		{
			entries.DeleteEntry(alias);
		}

		/// <summary>The key of a key entry; the store's password protects every entry.</summary>
		public Key getKey(string alias, char[] password)
		{
			AsymmetricKeyEntry entry = entries.GetKey(alias);
			return entry == null ? null : new RSAKeyImpl(entry.Key);
		}

		public void setKeyEntry(string alias, Key key, char[] password, cert.Certificate[] chain)
		{
			X509CertificateEntry[] chainEntries = new X509CertificateEntry[chain.Length];
			for (int i = 0; i < chain.Length; i++)
			{
				chainEntries[i] = toEntry(chain[i]);
			}
			entries.SetKeyEntry(alias, new AsymmetricKeyEntry(((RSAKeyImpl)key).key), chainEntries);
		}

		public cert.Certificate[] getCertificateChain(string alias)
		{
			X509CertificateEntry[] chainEntries = entries.GetCertificateChain(alias);
			if (chainEntries == null)
			{
				return null;
			}
			cert.Certificate[] chain = new cert.Certificate[chainEntries.Length];
			for (int i = 0; i < chainEntries.Length; i++)
			{
				chain[i] = new cert.X509Certificate(chainEntries[i].Certificate.GetEncoded());
			}
			return chain;
		}

		/// <summary>The certificate of a trusted entry, or the first of a key entry's chain.</summary>
		public cert.Certificate getCertificate(string alias)
		{
			X509CertificateEntry entry = entries.GetCertificate(alias);
			return entry == null ? null : new cert.X509Certificate(entry.Certificate.GetEncoded());
		}

		public void setCertificateEntry(string alias, cert.Certificate certificate)
		{
			entries.SetCertificateEntry(alias, toEntry(certificate));
		}

		private static X509CertificateEntry toEntry(cert.Certificate certificate)
		{
			return new X509CertificateEntry(new Org.BouncyCastle.X509.X509Certificate(certificate.getEncoded()));
		}

		/// <summary>A key entry as a .NET certificate with its private key, for .NET's TLS.</summary>
		internal global::System.Security.Cryptography.X509Certificates.X509Certificate2 toCertificate2(string alias)
		{
			Pkcs12Store single = new Pkcs12StoreBuilder().Build();
			single.SetKeyEntry(alias, entries.GetKey(alias), entries.GetCertificateChain(alias));
			char[] password = global::System.Guid.NewGuid().ToString().ToCharArray();
			return new global::System.Security.Cryptography.X509Certificates.X509Certificate2(toBytes(single, password), new string(password), global::System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);
		}
	}
}
