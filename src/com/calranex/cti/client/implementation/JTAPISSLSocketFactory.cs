/*
 * Builds TLS socket factories for CTI connections from keystore files kept in a certificate
 * directory. The overloads that take a user and instance load the client store, enrol with the
 * CAPF server when that user's alias is missing, and copy only that alias's key into a fresh
 * PKCS12 store. The overload without a user presents the whole client store, and the last overload
 * presents no client keys. Every path goes through trustStore and then build, and each appends
 * progress lines to debugPrint. The static constructor sets the store names, the default
 * passphrases and EOL once per class load.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;
using com.calranex.services.CAPFClient.client;
using com.calranex.services.CAPFClient.client.implementation;

namespace com.calranex.cti.client.implementation
{
	public class JTAPISSLSocketFactory : global::java.lang.Object
	{
		private static string clientCertStoreName;

		private static char[] clientCertStorePassPhrase;

		private static string serverCertStoreName;

		private static char[] serverCertStorePassPhrase;

		private static string EOL;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			159, 129, 67, 130, 98, 130, 107, 103, 169, 102,
			166, 98, 227, 70, 232, 71, 140, 99, 113, 179,
			108, 140, 103, 119, 135, 105, 105, 98, 107, 159,
			32, 159, 19, 159, 30, 127, 14, 255, 14, 69,
			104, 105, 105, 106, 106, 105, 118, 252, 80, 99,
			166, 100, 238, 59, 99, 166, 103, 240, 45, 98,
			99, 166, 100, 167, 127, 4, 109, 110, 136, 99,
			166, 100, 200
		})]
		public static javax.net.ssl.SSLSocketFactory getFactoryInstance(string certPath, string certStorePassphrase, string server, string userName, string instanceID,
			java.lang.StringBuffer debugPrint, bool fipsCompliant)
		{
			// The same passphrase opens the client store and unlocks its key entries, and it later
			// protects the copied entry.
			char[] passPhrase = passPhraseOf(certStorePassphrase);
			// The alias ties the certificate to this user and instance; containsAlias below tests
			// for exactly this name.
			string alias = CAPFClientMgrImpl.certificateAlias(userName, instanceID);
			java.io.File storeFile = new java.io.File(certPath, clientCertStoreName);
			debugPrint.append("JTAPISSLSocketFactory: client certificate ").append(alias).append(" in ").append(storeFile.getPath()).append(", FIPS ").append(fipsCompliant).append(EOL);
			java.security.KeyStore clientStore = CAPFClientMgrImpl.loadCertStore(storeFile, passPhrase);
			// A missing alias is the only case that triggers enrolment; a present certificate is
			// used as it is.
			if (!clientStore.containsAlias(alias))
			{
				// No certificate yet: enrol with the CAPF server first, with the authentication
				// string and CAPF port of the user's security instance in jtapi.ini.
				com.calranex.jtapi.JTAPIProperties properties = new com.calranex.jtapi.JTAPIProperties();
				properties.load();
				string port = properties.getSecurityPropertyForInstance(userName, instanceID, com.calranex.jtapi.JTAPIProperties.SECURITY_CAPF_PORT);
				debugPrint.append("JTAPISSLSocketFactory: no certificate, enrolling with CAPF server ").append(server).append(EOL);
				CAPFClientMgrImpl capfClient = new CAPFClientMgrImpl();
				// A null or empty CAPF port falls back to CAPFClientMgr.CAPF_SERVER_PORT;
				// otherwise it must parse as an integer, so "5000" becomes 5000, while "50x0"
				// throws NumberFormatException.
				com.calranex.services.CAPFClient.CAPFCertInstallStatus status = capfClient.installCertificate(server, port == null || port.Length == 0 ? CAPFClientMgr.CAPF_SERVER_PORT : java.lang.Integer.parseInt(port), userName, instanceID,
					properties.getSecurityPropertyForInstance(userName, instanceID, com.calranex.jtapi.JTAPIProperties.SECURITY_AUTHORIZATION_CODE), certPath, certStorePassphrase);
				// On failure no factory is built, and the exception carries the reason name and
				// the client's extra reason info.
				if (!status.isSuccess())
				{
					throw new java.io.IOException(new java.lang.StringBuffer().append("Certificate enrolment of ").append(alias).append(" with CAPF server ").append(server).append(" failed: ")
						.append(CAPFClientMgrImpl.reasonName(status.getReason())).append(" (").append(capfClient.getReasonInfo()).append(")").toString());
				}
				// The store is read again from the same file after enrolment, since the copy
				// loaded above was checked and found without the alias.
				clientStore = CAPFClientMgrImpl.loadCertStore(storeFile, passPhrase);
			}
			// A KeyStore must be loaded before use, and loading from null gives an empty one.
			// Copying in only this alias means the key manager can present only this user's
			// certificate, even if the client store holds others.
			java.security.KeyStore keys = java.security.KeyStore.getInstance("PKCS12");
			keys.load(null, passPhrase);
			// The key is read and re-stored under the same passphrase, which build later hands to
			// the KeyManagerFactory, so the two must match.
			keys.setKeyEntry(alias, clientStore.getKey(alias, passPhrase), passPhrase, clientStore.getCertificateChain(alias));
			// Trust still uses every alias in the full client store, not just the copied entry.
			return build(keys, passPhrase, trustStore(certPath, clientStore), debugPrint);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			159, 104, 99, 130, 130, 107, 169, 230, 71, 231,
			70, 107, 99, 179, 140, 103, 119, 135, 105, 137,
			159, 18, 255, 13, 69, 111, 106, 105, 117, 255,
			2, 71, 226, 59, 98, 127, 3, 108, 110, 168
		})]
		public static javax.net.ssl.SSLSocketFactory getFactoryInstance(string certPath, string certStorePassphrase, string server, java.lang.StringBuffer debugPrint, bool fipsCompliant)
		{
			char[] passPhrase = passPhraseOf(certStorePassphrase);
			// No enrolment on this path: whatever key entries the client store already has are
			// offered.
			java.security.KeyStore clientStore = CAPFClientMgrImpl.loadCertStore(new java.io.File(certPath, clientCertStoreName), passPhrase);
			return build(clientStore, passPhrase, trustStore(certPath, clientStore), debugPrint);
		}

		/// <summary>
		/// Overload for the single sign-on paths (SSO cookie and OAuth token), which have no client
		/// certificate of their own: the passphrase, the debug buffer, the FIPS flag and two further
		/// flags of the provider.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		public static javax.net.ssl.SSLSocketFactory getFactoryInstance(string certStorePassphrase, java.lang.StringBuffer debugPrint, bool fipsCompliant, bool firstFlag, bool secondFlag)
		{
			// With a null directory, java.io.File resolves the server store name on its own,
			// relative to the working directory. With a null client store, no issuers are added.
			return build(null, null, trustStore(null, null), debugPrint);
		}

		/// <summary>The client store's pass phrase: the given one, or the default one when none is
		/// given (the CAPF client stores with the same).</summary>
		internal static char[] passPhraseOf(string certStorePassphrase)
		{
			// The default is cloned so a caller can wipe its array without altering the shared
			// static value. For example, null or "" gives a copy of the default, and "abc" gives
			// {'a','b','c'}.
			return certStorePassphrase == null || certStorePassphrase.Length == 0 ? (char[])clientCertStorePassPhrase.Clone() : java.lang.String.instancehelper_toCharArray(certStorePassphrase);
		}

		/// <summary>The server certificate store in certPath (if there is one) and the issuers of
		/// the client store's certificates: the certificates the CTI Manager's may chain to.</summary>
		private static java.security.KeyStore trustStore(string certPath, java.security.KeyStore clientStore)
		{
			java.security.KeyStore trust = CAPFClientMgrImpl.loadCertStore(new java.io.File(certPath, serverCertStoreName), serverCertStorePassPhrase);
			// A null client store gives an empty enumeration, so trust then holds only the server
			// store.
			for (java.util.Enumeration aliases = clientStore == null ? new java.util.Vector().elements() : clientStore.aliases(); aliases.hasMoreElements(); )
			{
				string alias = (string)aliases.nextElement();
				java.security.cert.Certificate[] chain = clientStore.getCertificateChain(alias);
				// Index 0 is skipped because it is the entry's own certificate. A chain of leaf,
				// intermediate and root adds "alias issuer 1" and "alias issuer 2".
				// getCertificateChain returns null for entries without a key, so those entries add
				// nothing.
				for (int i = 1; chain != null && i < chain.Length; i++)
				{
					trust.setCertificateEntry(new java.lang.StringBuffer().append(alias).append(" issuer ").append(i).toString(), chain[i]);
				}
			}
			return trust;
		}

		/// <summary>A TLS socket factory showing the key entries of keys (none when null) and
		/// trusting the certificates of trust.</summary>
		private static javax.net.ssl.SSLSocketFactory build(java.security.KeyStore keys, char[] passPhrase, java.security.KeyStore trust, java.lang.StringBuffer debugPrint)
		{
			javax.net.ssl.KeyManager[] keyManagers = null;
			// With no keys, keyManagers stays null, and null is what reaches SSLContext.init.
			if (keys != null)
			{
				javax.net.ssl.KeyManagerFactory keyManagerFactory = javax.net.ssl.KeyManagerFactory.getInstance("SunX509");
				keyManagerFactory.init(keys, passPhrase);
				keyManagers = keyManagerFactory.getKeyManagers();
			}
			javax.net.ssl.TrustManagerFactory trustManagerFactory = javax.net.ssl.TrustManagerFactory.getInstance("SunX509");
			trustManagerFactory.init(trust);
			javax.net.ssl.SSLContext context = javax.net.ssl.SSLContext.getInstance("TLS");
			// The null third argument leaves SSLContext to choose its default SecureRandom.
			context.init(keyManagers, trustManagerFactory.getTrustManagers(), null);
			debugPrint.append("JTAPISSLSocketFactory: TLS socket factory built").append(EOL);
			return context.getSocketFactory();
		}

		/// <summary>The name of the client certificate store, which the CAPF client writes.</summary>
		internal static string getClientCertStoreName()
		{
			return clientCertStoreName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 180, 200 })]
		private JTAPISSLSocketFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(46)]
		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		public static javax.net.ssl.SSLSocketFactory getFactoryInstance(string certPath, string certStorePassphrase, string server, string userName, string instanceID,
			java.lang.StringBuffer debugPrint)
		{
			// Same as the full overload, with fipsCompliant set to false.
			return getFactoryInstance(certPath, certStorePassphrase, server, userName, instanceID, debugPrint, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[global::IKVM.Attributes.LineNumberTableAttribute(147)]
		public static javax.net.ssl.SSLSocketFactory getFactoryInstance(string certPath, string certStorePassphrase, string server, java.lang.StringBuffer debugPrint)
		{
			// Same as the store-wide overload, with fipsCompliant set to false.
			return getFactoryInstance(certPath, certStorePassphrase, server, debugPrint, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 174, 106, 111, 106, 111 })]
		static JTAPISSLSocketFactory()
		{
			clientCertStoreName = global::RuntimeBootstrap.BootstrapInitializer.GetString(1393919918 << 1 ^ -1507118432);
			clientCertStorePassPhrase = java.lang.String.instancehelper_toCharArray(global::RuntimeBootstrap.BootstrapInitializer.GetString(1873612153 ^ 1873621855));
			serverCertStoreName = global::RuntimeBootstrap.BootstrapInitializer.GetString(1407763952 ^ 1276056135 ^ 535292377);
			serverCertStorePassPhrase = java.lang.String.instancehelper_toCharArray(global::RuntimeBootstrap.BootstrapInitializer.GetString(2139600325 ^ 2139589469));
			// EOL comes from a system property and ends each line appended to debugPrint.
			EOL = java.lang.System.getProperty(global::RuntimeBootstrap.BootstrapInitializer.GetString(237627477 >> 3 ^ 29688810));
		}
	}
}
