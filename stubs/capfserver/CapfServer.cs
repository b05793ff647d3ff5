// Stand-in for a CAPF server (certificate enrolment): it listens on 127.0.0.1, speaks the CAPF
// client's message format (the constants of CAPFClientMgrImpl), checks the authentication string
// its settings file holds for a user's instance, has the client prove its new key by decrypting
// and encrypting a challenge, and issues a certificate for that key from its own CA, refusing
// otherwise with a CAPFReason. It also issues the TLS certificate of the stand-in CTI Manager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using com.calranex.services.CAPFClient.client;
using com.calranex.services.CAPFClient.client.implementation;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace capfserver
{
	public sealed class CapfServer
	{
		private readonly SecureRandom random = new SecureRandom();
		private readonly Dictionary<string, string> authenticationStrings = new Dictionary<string, string>();
		private int port = CAPFClientMgr.CAPF_SERVER_PORT;
		private short keySize = 2048;
		private AsymmetricKeyParameter caKey;
		private X509Certificate caCertificate;
		private java.net.ServerSocket server;
		private int lastSessionId;

		/// <summary>
		/// Reads the settings file: one setting a line, '#' to the end of the line a comment.
		///   port N                           the port to listen on (0: any free one)
		///   keysize BITS                     the size of the keys clients make
		///   ca FILE PASSPHRASE               the CA's key and certificate (PKCS#12), made when missing
		///   servercert FILE PASSPHRASE HOST  issues a TLS certificate for HOST into FILE (PKCS#12, with the CA's)
		///   user LOGIN INSTANCE AUTHSTRING   the authentication string of a user's security instance
		/// Files are relative to the settings file's folder.
		/// </summary>
		public CapfServer(string settingsFile)
		{
			string folder = Path.GetDirectoryName(Path.GetFullPath(settingsFile));
			foreach (string text in File.ReadAllLines(settingsFile))
			{
				int hash = text.IndexOf('#');
				string[] words = (hash < 0 ? text : text.Substring(0, hash)).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				switch (words.Length == 0 ? "" : words[0])
				{
					case "":
						break;
					case "port":
						port = int.Parse(words[1]);
						break;
					case "keysize":
						keySize = short.Parse(words[1]);
						break;
					case "ca":
						loadCa(Path.Combine(folder, words[1]), words[2]);
						break;
					case "servercert":
						issueServerCertificate(Path.Combine(folder, words[1]), words[2], words[3]);
						break;
					case "user":
						authenticationStrings[words[1] + ":" + words[2]] = words[3];
						break;
					default:
						throw new FormatException(settingsFile + ": unknown setting \"" + words[0] + "\"");
				}
			}
		}

		private void loadCa(string file, string passPhrase)
		{
			Pkcs12Store store = new Pkcs12StoreBuilder().Build();
			if (!File.Exists(file))
			{
				AsymmetricCipherKeyPair pair = newKeyPair(2048);
				X509Certificate certificate = issue("CN=capfserver stand-in CA", pair.Public, pair.Private, true);
				store.SetKeyEntry("ca", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
				save(store, file, passPhrase);
				Console.WriteLine("capfserver: made the CA " + file);
			}
			using (FileStream input = File.OpenRead(file))
			{
				store.Load(input, passPhrase.ToCharArray());
			}
			caKey = store.GetKey("ca").Key;
			caCertificate = store.GetCertificate("ca").Certificate;
		}

		private void issueServerCertificate(string file, string passPhrase, string host)
		{
			AsymmetricCipherKeyPair pair = newKeyPair(2048);
			Pkcs12Store store = new Pkcs12StoreBuilder().Build();
			store.SetKeyEntry(host, new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(issue("CN=" + host, pair.Public, caKey, false)), new X509CertificateEntry(caCertificate) });
			save(store, file, passPhrase);
		}

		private AsymmetricCipherKeyPair newKeyPair(int bits)
		{
			RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
			generator.Init(new KeyGenerationParameters(random, bits));
			return generator.GenerateKeyPair();
		}

		private void save(Pkcs12Store store, string file, string passPhrase)
		{
			using (FileStream output = File.Create(file))
			{
				store.Save(output, passPhrase.ToCharArray(), random);
			}
		}

		/// <summary>A certificate for the key, signed by the CA (or by itself, for the CA).</summary>
		private X509Certificate issue(string subject, AsymmetricKeyParameter publicKey, AsymmetricKeyParameter signingKey, bool ca)
		{
			X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
			generator.SetSerialNumber(new BigInteger(64, random).Add(BigInteger.One));
			generator.SetIssuerDN(ca ? new X509Name(subject) : caCertificate.SubjectDN);
			generator.SetSubjectDN(new X509Name(subject));
			generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
			generator.SetNotAfter(DateTime.UtcNow.AddYears(ca ? 10 : 1));
			generator.SetPublicKey(publicKey);
			generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(ca));
			return generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", signingKey, random));
		}

		/// <summary>Starts listening; returns the port.</summary>
		public int start()
		{
			server = new java.net.ServerSocket(port, 50, java.net.InetAddress.getByName("127.0.0.1"));
			port = server.getLocalPort();
			new Thread(accept) { IsBackground = true, Name = "capfserver accept" }.Start();
			Console.WriteLine("capfserver: listening on 127.0.0.1:" + port);
			return port;
		}

		public void stop()
		{
			server.close();
		}

		private void accept()
		{
			while (true)
			{
				java.net.Socket socket;
				try
				{
					socket = server.accept();
				}
				catch (java.io.IOException)
				{
					return;
				}
				new Thread(() => serve(socket)) { IsBackground = true, Name = "capfserver session" }.Start();
			}
		}

		private void serve(java.net.Socket socket)
		{
			try
			{
				enrol(new java.io.DataInputStream(socket.getInputStream()), new java.io.DataOutputStream(socket.getOutputStream()));
			}
			catch (java.io.IOException e)
			{
				Console.WriteLine("capfserver: session ended: " + e.getMessage());
			}
			finally
			{
				socket.close();
			}
		}

		/// <summary>One enrolment: authentication, key generation, the two proofs, the certificate.</summary>
		private void enrol(java.io.DataInputStream input, java.io.DataOutputStream output)
		{
			expect(input, CAPFClientMgrImpl.START_SESSION);
			input.readByte();
			string alias = CAPFClientMgrImpl.certificateAlias(input.readUTF(), input.readUTF());
			int sessionId = Interlocked.Increment(ref lastSessionId);
			byte[] challenge = new byte[32];
			random.NextBytes(challenge);
			send(output, CAPFClientMgrImpl.AUTH_REQUEST, sessionId, w => { w.writeByte(1); w.writeByte(CAPFAuthenticationType.AUTHENTICATIONSTRING); writeBytes(w, challenge); });
			byte reason;
			byte[] answer = response(input, CAPFClientMgrImpl.AUTH_RESPONSE, out reason);
			string expected;
			if (!authenticationStrings.TryGetValue(alias, out expected) || expected != System.Text.Encoding.UTF8.GetString(answer))
			{
				end(output, sessionId, alias, CAPFReason.CAPF_REASON_AUTH_FAIL, expected == null ? "no security instance " + alias : "wrong authentication string for " + alias);
				return;
			}
			send(output, CAPFClientMgrImpl.KEY_GEN_REQUEST, sessionId, w => w.writeShort(keySize));
			byte[] encodedKey = response(input, CAPFClientMgrImpl.KEY_GEN_RESPONSE, out reason);
			if (reason != CAPFReason.CAPF_REASON_SUCCESS)
			{
				end(output, sessionId, alias, CAPFReason.CAPF_REASON_KEY_GEN_FAIL, "the client made no key");
				return;
			}
			AsymmetricKeyParameter publicKey = PublicKeyFactory.CreateKey(encodedKey);
			// The client holds the private key if it decrypts what the public key encrypted, and
			// encrypts what the public key decrypts.
			random.NextBytes(challenge);
			send(output, CAPFClientMgrImpl.DECRYPT_REQUEST, sessionId, w => writeBytes(w, rsa(true, publicKey, challenge)));
			bool proven = response(input, CAPFClientMgrImpl.DECRYPT_RESPONSE, out reason).SequenceEqual(challenge) && reason == CAPFReason.CAPF_REASON_SUCCESS;
			send(output, CAPFClientMgrImpl.ENCRYPT_REQUEST, sessionId, w => writeBytes(w, challenge));
			byte[] encrypted = response(input, CAPFClientMgrImpl.ENCRYPT_RESPONSE, out reason);
			if (!proven || reason != CAPFReason.CAPF_REASON_SUCCESS || !rsa(false, publicKey, encrypted).SequenceEqual(challenge))
			{
				end(output, sessionId, alias, CAPFReason.CAPF_REASON_INVALID_ENCRYPT_OPERATION, "the client does not hold the key");
				return;
			}
			X509Certificate certificate = issue("CN=" + alias.Replace(":", ", OU="), publicKey, caKey, false);
			send(output, CAPFClientMgrImpl.STORE_CERT_REQUEST, sessionId, w => { w.writeByte(CAPFCertificateType.FIELDINSTALLED); w.writeShort(2); writeBytes(w, certificate.GetEncoded()); writeBytes(w, caCertificate.GetEncoded()); });
			Console.WriteLine("capfserver: issued to " + alias + ": subject " + certificate.SubjectDN + ", serial " + certificate.SerialNumber.ToString(16) + ", issuer " + certificate.IssuerDN + ", valid until " + certificate.NotAfter.ToString("u"));
			response(input, CAPFClientMgrImpl.STORE_CERT_RESPONSE, out reason);
			end(output, sessionId, alias, reason == CAPFReason.CAPF_REASON_SUCCESS ? CAPFReason.CAPF_REASON_SUCCESS : CAPFReason.CAPF_REASON_CERT_UPDATE_FAIL, "certificate " + certificate.SerialNumber.ToString(16));
		}

		private static byte[] rsa(bool encrypt, AsymmetricKeyParameter key, byte[] data)
		{
			Pkcs1Encoding engine = new Pkcs1Encoding(new RsaEngine());
			engine.Init(encrypt, key);
			try
			{
				return engine.ProcessBlock(data, 0, data.Length);
			}
			catch (InvalidCipherTextException)
			{
				return new byte[0];
			}
		}

		private void end(java.io.DataOutputStream output, int sessionId, string alias, byte reason, string info)
		{
			send(output, CAPFClientMgrImpl.END_SESSION, sessionId, w => { w.writeByte(reason); w.writeUTF(info); });
			if (reason != CAPFReason.CAPF_REASON_SUCCESS)
			{
				Console.WriteLine("capfserver: refused " + alias + ": " + CAPFClientMgrImpl.reasonName(reason) + " (" + info + ")");
			}
		}

		private static void send(java.io.DataOutputStream output, byte type, int sessionId, Action<java.io.DataOutputStream> fields)
		{
			output.writeByte(type);
			output.writeInt(sessionId);
			fields(output);
			output.flush();
		}

		private static void writeBytes(java.io.DataOutputStream output, byte[] bytes)
		{
			output.writeInt(bytes.Length);
			output.write(bytes, 0, bytes.Length);
		}

		/// <summary>The data of the client's answer of that type, and its reason.</summary>
		private static byte[] response(java.io.DataInputStream input, byte type, out byte reason)
		{
			expect(input, type);
			reason = input.readByte();
			byte[] data = new byte[input.readInt()];
			input.readFully(data);
			return data;
		}

		private static void expect(java.io.DataInputStream input, byte type)
		{
			byte got = input.readByte();
			input.readInt();
			if (got != type)
			{
				throw new java.io.IOException("expected message " + type + ", got " + got);
			}
		}

		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("Usage: capfserver SETTINGS-FILE");
				return 1;
			}
			CapfServer capf = new CapfServer(args[0]);
			capf.start();
			while (Console.ReadLine() != null)
			{
			}
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
