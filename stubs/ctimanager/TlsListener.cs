// Stand-in for the CTI Manager: its TLS port. With the setting "tls PORT KEYSTORE PASSPHRASE" it
// also listens on PORT (the client's Provider.WELL_KNONW_TLS_SERVER_PORT) with the key and
// certificate chain of the PKCS#12 KEYSTORE (the one the stand-in CAPF server issues), and accepts
// only clients whose certificate was issued by the CA at the end of that chain.
using System;
using System.IO;
using System.Threading;

namespace ctimanager
{
	public sealed partial class CtiManager
	{
		private int tlsPort;
		private javax.net.ssl.SSLContext tlsContext;
		private java.net.ServerSocket tlsServer;

		private void tlsSetting(string settingsFile, string[] words)
		{
			tlsPort = int.Parse(words[1]);
			char[] passPhrase = words[3].ToCharArray();
			java.security.KeyStore keys = java.security.KeyStore.getInstance("PKCS12");
			java.io.FileInputStream input = new java.io.FileInputStream(new java.io.File(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(settingsFile)), words[2])));
			keys.load(input, passPhrase);
			input.close();
			java.security.cert.Certificate[] chain = keys.getCertificateChain((string)keys.aliases().nextElement());
			java.security.KeyStore trust = java.security.KeyStore.getInstance("PKCS12");
			trust.load(null, null);
			trust.setCertificateEntry("ca", chain[chain.Length - 1]);
			javax.net.ssl.KeyManagerFactory keyManagerFactory = javax.net.ssl.KeyManagerFactory.getInstance("SunX509");
			keyManagerFactory.init(keys, passPhrase);
			javax.net.ssl.TrustManagerFactory trustManagerFactory = javax.net.ssl.TrustManagerFactory.getInstance("SunX509");
			trustManagerFactory.init(trust);
			tlsContext = javax.net.ssl.SSLContext.getInstance("TLS");
			tlsContext.init(keyManagerFactory.getKeyManagers(), trustManagerFactory.getTrustManagers(), null);
		}

		private void startTls()
		{
			if (tlsContext == null)
			{
				return;
			}
			javax.net.ssl.SSLServerSocket listening = (javax.net.ssl.SSLServerSocket)tlsContext.getServerSocketFactory().createServerSocket(tlsPort, 50, java.net.InetAddress.getByName("127.0.0.1"));
			listening.setNeedClientAuth(true);
			tlsServer = listening;
			new Thread(() => accept(listening)) { IsBackground = true, Name = "ctimanager TLS accept" }.Start();
			Console.WriteLine("ctimanager: listening for TLS on 127.0.0.1:" + listening.getLocalPort());
		}
	}
}
