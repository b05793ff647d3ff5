/*
 * Handles the requests a CAPF server sends during one certificate session: it generates an RSA key
 * pair, uses its private key to encrypt or decrypt server blocks, stores the issued certificate
 * chain with that key in a key store file, and finds, returns or deletes stored certificates by
 * issuer and serial number. Each event first takes its sender as the server, and the private
 * helpers read the store path, alias and reply channel from it, so that assignment must come
 * first. The key pair lives from keyGenerationEv until abortProcessEv or endSessionEv and is
 * needed by the encrypt, decrypt and store events in between. Most events reply through
 * server.respond with a response type, the session id, a code byte and optional data.
 */
using ikvm.@internal;
using System;
using System.Runtime.CompilerServices;
using com.calranex.services.CAPFClient.client;
using com.calranex.services.CAPFClient.client.implementation;
using ikvm.runtime;
using IKVM.Attributes;
using java.net;
using java.security;
using java.security.cert;

namespace com.calranex.services.CAPFClient
{
	[Implements(new string[]
	{
		"com.calranex.services.CAPFClient.client.CAPFServerEv"
	})]
	public class CAPFEventHandlerFIPS : java.lang.Object, CAPFServerEv
	{
		// Server of the latest event, reassigned at the start of every event before any helper
		// reads it.
		private CAPFServerIntFIPS server;

		// Null before keyGenerationEv and after abortProcessEv or endSessionEv; while null,
		// encryption, decryption and certificate storage answer with failure codes.
		private KeyPair keypair;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string clientCertStoreName;

		// Opens and saves the store file and also protects the private key entry written by
		// storeCertEv.
		private char[] clientCertStorePassPhrase;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			1,
			232,
			57,
			107,
			240,
			71,
			107,
			140
		})]
		public CAPFEventHandlerFIPS(string certPassword)
		{
			// The store (and its default pass phrase) JTAPISSLSocketFactory opens the TLS connection with.
			clientCertStoreName = com.calranex.cti.client.implementation.JTAPISSLSocketFactory.getClientCertStoreName();
			// The array is kept for the whole session and zeroed in place by endSessionEv, so
			// every store operation must happen before that event.
			clientCertStorePassPhrase = com.calranex.cti.client.implementation.JTAPISSLSocketFactory.passPhraseOf(certPassword);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			190,
			105
		})]
		public CAPFEventHandlerFIPS() : this(null)
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			127,
			71,
			108,
			223,
			53,
			108,
			103,
			100,
			108,
			223,
			5,
			103,
			108,
			159,
			2,
			155
		})]
		public virtual void autherizationEv(object sender, int sessionId, byte version, byte authenticationType, byte[] random)
		{
			server = (CAPFServerIntFIPS)sender;
			CAPFClientMgrImpl.trace.println(new java.lang.StringBuffer().append("CAPF: authorization request, version ").append((int)version).append(", authentication type ").append((int)authenticationType).toString());
			// This empty answer is sent for NOAUTHENTICATION, for any unknown type, when the
			// authentication string is null, and when no key or encrypted value could be produced.
			byte[] answer = new byte[0];
			if (authenticationType == CAPFAuthenticationType.AUTHENTICATIONSTRING && server.getAuthenticationString() != null)
			{
				// getBytes without a charset encodes with the platform default charset.
				answer = java.lang.String.instancehelper_getBytes(server.getAuthenticationString());
			}
			else if (authenticationType == CAPFAuthenticationType.DIGITALSIGNATURE)
			{
				// Signed with the key of the certificate already stored for the instance.
				try
				{
					// getKey returns null when the alias has no key entry, and the answer then
					// stays empty.
					Key key = loadStore().getKey(server.getCertificateAlias(), clientCertStorePassPhrase);
					if (key != null)
					{
						javax.crypto.Cipher cipher = javax.crypto.Cipher.getInstance("RSA/ECB/PKCS1Padding");
						cipher.init(javax.crypto.Cipher.ENCRYPT_MODE, key);
						// With a 2048-bit key the PKCS#1 output is 256 bytes, whatever the length
						// of random.
						answer = cipher.doFinal(random);
					}
				}
				catch (System.Exception e) when (e is java.io.IOException || e is GeneralSecurityException)
				{
					CAPFClientMgrImpl.trace.println(new java.lang.StringBuffer().append("CAPF: no signature: ").append(e).toString());
				}
			}
			// The third argument here is the authentication type echoed back, not a reason code as
			// in the other replies.
			server.respond(CAPFClientMgrImpl.AUTH_RESPONSE, sessionId, authenticationType, answer);
		}

		[LineNumberTable(new byte[]
		{
			159,
			122,
			162,
			108,
			191,
			37,
			172,
			98,
			226,
			72,
			102,
			102,
			103,
			135,
			104,
			106,
			136,
			106,
			169,
			108,
			191,
			5,
			141,
			108,
			255,
			14,
			72,
			82,
			240,
			58,
			98,
			127,
			12,
			208,
			78
		})]
		public virtual void keyGenerationEv(object sender, int sessionId, short keySize)
		{
			server = (CAPFServerIntFIPS)sender;
			try
			{
				KeyPairGenerator generator = KeyPairGenerator.getInstance("RSA");
				// keySize is a bit count, for example 2048.
				generator.initialize(keySize);
				// Kept for the later encrypt, decrypt and store events of the same session.
				keypair = generator.generateKeyPair();
			}
			catch (GeneralSecurityException e)
			{
				CAPFClientMgrImpl.trace.println(new java.lang.StringBuffer().append("CAPF: key generation failed: ").append(e).toString());
				// No key bytes are sent on failure.
				server.respond(CAPFClientMgrImpl.KEY_GEN_RESPONSE, sessionId, CAPFReason.CAPF_REASON_KEY_GEN_FAIL, null);
				return;
			}
			// Only the public half leaves this handler, as the key's standard encoded form.
			server.respond(CAPFClientMgrImpl.KEY_GEN_RESPONSE, sessionId, CAPFReason.CAPF_REASON_SUCCESS, keypair.getPublic().getEncoded());
		}

		[LineNumberTable(new byte[]
		{
			84,
			108,
			159,
			21,
			236,
			69,
			98,
			98,
			104,
			226,
			72,
			102,
			102,
			103,
			135,
			104,
			142,
			106,
			114,
			107,
			137,
			108,
			191,
			20,
			108,
			255,
			5,
			72,
			82,
			240,
			58,
			98,
			127,
			12,
			208,
			78
		})]
		public virtual void encryptionEv(object sender, int sessionId, byte[] dataBlock)
		{
			server = (CAPFServerIntFIPS)sender;
			// Encrypts the server block with the session's private key and replies with
			// ENCRYPT_RESPONSE.
			respondWithPrivateKey(CAPFClientMgrImpl.ENCRYPT_RESPONSE, sessionId, javax.crypto.Cipher.ENCRYPT_MODE, dataBlock);
		}

		[LineNumberTable(new byte[]
		{
			160,
			74,
			108,
			191,
			21,
			140,
			98,
			98,
			226,
			70,
			102,
			134,
			98,
			104,
			114,
			111,
			111,
			108,
			135,
			108,
			191,
			22,
			108,
			255,
			5,
			71,
			82,
			240,
			58,
			98,
			127,
			12,
			208,
			78
		})]
		public virtual void decryptionEv(object sender, int sessionId, byte[] encryptedBlock)
		{
			server = (CAPFServerIntFIPS)sender;
			// Same helper in decrypt mode; a block that does not decrypt under the key yields
			// INVALID_ENCRYPT_OPERATION.
			respondWithPrivateKey(CAPFClientMgrImpl.DECRYPT_RESPONSE, sessionId, javax.crypto.Cipher.DECRYPT_MODE, encryptedBlock);
		}

		[LineNumberTable(new byte[]
		{
			159,
			84,
			99,
			108,
			223,
			74,
			140,
			103,
			103,
			103,
			104,
			130,
			98,
			98,
			99,
			226,
			70,
			159,
			30,
			113,
			142,
			119,
			113,
			139,
			159,
			8,
			108,
			191,
			12,
			105,
			111,
			231,
			69,
			108,
			255,
			3,
			78,
			255,
			1,
			69,
			98,
			127,
			12,
			231,
			57,
			255,
			1,
			69,
			98,
			191,
			12,
			233,
			42,
			130,
			127,
			12,
			140,
			139,
			237,
			70,
			255,
			1,
			69,
			98,
			127,
			12,
			227,
			57,
			255,
			1,
			69,
			98,
			191,
			12,
			98
		})]
		public virtual void storeCertEv(object sender, int sessionId, byte certType, X509Certificate[] certs)
		{
			server = (CAPFServerIntFIPS)sender;
			// Stays the reply when the key pair is missing, the chain is empty, or loading or
			// saving the store fails.
			byte reason = CAPFReason.CAPF_REASON_CERT_UPDATE_FAIL;
			if (certType != CAPFCertificateType.FIELDINSTALLED)
			{
				reason = CAPFReason.CAPF_REASON_WRONG_CERT_TYPE;
			}
			else if (keypair != null && certs.Length > 0)
			{
				try
				{
					KeyStore keyStore = loadStore();
					// certs[0] must be the certificate for keypair's public key; an existing entry
					// under the same alias is replaced.
					keyStore.setKeyEntry(server.getCertificateAlias(), keypair.getPrivate(), clientCertStorePassPhrase, certs);
					// The change is only in memory until the file is written here.
					saveStore(keyStore);
					CAPFClientMgrImpl.trace.println(new java.lang.StringBuffer().append("CAPF: stored ").append(certs[0]).append(" as ").append(server.getCertificateAlias()).toString());
					reason = CAPFReason.CAPF_REASON_SUCCESS;
				}
				catch (System.Exception e) when (e is java.io.IOException || e is GeneralSecurityException)
				{
					CAPFClientMgrImpl.trace.println(new java.lang.StringBuffer().append("CAPF: could not store the certificate: ").append(e).toString());
				}
			}
			server.respond(CAPFClientMgrImpl.STORE_CERT_RESPONSE, sessionId, reason, null);
		}

		[LineNumberTable(new byte[]
		{
			160,
			192,
			108,
			223,
			21,
			108,
			103,
			103,
			103,
			103,
			124,
			99,
			99,
			131,
			105,
			113,
			255,
			13,
			80,
			100,
			223,
			1,
			2,
			98,
			127,
			12,
			231,
			59,
			100,
			223,
			1,
			5,
			98,
			159,
			12,
			233,
			43,
			130,
			127,
			12,
			140,
			139,
			139,
			237,
			70,
			100,
			223,
			1,
			2,
			98,
			127,
			12,
			227,
			59,
			100,
			223,
			1,
			2,
			98,
			159,
			12,
			98,
			104,
			169,
			223,
			20,
			226,
			61,
			98,
			127,
			12,
			140,
			106,
			131,
			141,
			108,
			105,
			137,
			118,
			245,
			57,
			235,
			76,
			133,
			105,
			173,
			108,
			191,
			5,
			108,
			146,
			130,
			108,
			159,
			5,
			108,
			241,
			69
		})]
		public virtual void fetchCertEv(object sender, int sessionId, byte[] issuerName, byte[] serialNumber)
		{
			server = (CAPFServerIntFIPS)sender;
			KeyStore keyStore = loadStore();
			string alias = findAlias(keyStore, issuerName, serialNumber);
			if (alias == null)
			{
				// UNSPECIFIED means no stored certificate matched the issuer and serial number.
				server.respond(CAPFClientMgrImpl.FETCH_CERT_RESPONSE, sessionId, CAPFReason.CAPF_REASON_UNSPECIFIED, null);
				return;
			}
			// The certificate is sent in its encoded form.
			server.respond(CAPFClientMgrImpl.FETCH_CERT_RESPONSE, sessionId, CAPFReason.CAPF_REASON_SUCCESS, keyStore.getCertificate(alias).getEncoded());
		}

		[LineNumberTable(new byte[]
		{
			159,
			43,
			132,
			108,
			255,
			54,
			72,
			108,
			103,
			103,
			103,
			104,
			191,
			30,
			105,
			136,
			108,
			108,
			116
		})]
		public virtual void deleteCertEv(object sender, int sessionId, byte[] issuerName, byte[] serialNumber, byte reason, string reasonInfo)
		{
			server = (CAPFServerIntFIPS)sender;
			CAPFClientMgrImpl.trace.println(new java.lang.StringBuffer().append("CAPF: delete certificate, ").append(CAPFClientMgrImpl.reasonName(reason)).append(" ").append(reasonInfo).toString());
			KeyStore keyStore = loadStore();
			string alias = findAlias(keyStore, issuerName, serialNumber);
			if (alias != null)
			{
				keyStore.deleteEntry(alias);
				// Nothing is written when no certificate matched.
				saveStore(keyStore);
			}
			server.respond(CAPFClientMgrImpl.DELETE_CERT_RESPONSE, sessionId, alias == null ? CAPFReason.CAPF_REASON_UNSPECIFIED : CAPFReason.CAPF_REASON_SUCCESS, null);
		}

		[LineNumberTable(new byte[]
		{
			161,
			55,
			108,
			255,
			21,
			70,
			108,
			142
		})]
		public virtual void abortProcessEv(object sender, int sessionId)
		{
			server = (CAPFServerIntFIPS)sender;
			CAPFClientMgrImpl.trace.println("CAPF: the server aborted the process");
			// Dropping the key makes later encrypt, decrypt and store events in this session fail.
			keypair = null;
			server.respond(CAPFClientMgrImpl.ABORT_RESPONSE, sessionId, CAPFReason.CAPF_REASON_SUCCESS, null);
		}

		[LineNumberTable(new byte[]
		{
			159,
			33,
			163,
			108,
			255,
			54,
			71,
			103,
			136
		})]
		public virtual void endSessionEv(object sender, int sessionId, byte reason, string reasonInfo)
		{
			server = (CAPFServerIntFIPS)sender;
			keypair = null;
			// After this wipe the store helpers no longer hold the real pass phrase, so no store
			// access may follow this event.
			global::System.Array.Clear(clientCertStorePassPhrase, 0, clientCertStorePassPhrase.Length);
			// This event sends no respond reply and hands the reason to the server instead.
			server.sessionEnded(reason, reasonInfo);
		}

		[LineNumberTable(new byte[]
		{
			159,
			29,
			130,
			108,
			255,
			37,
			70,
			103,
			103,
			99,
			227,
			69,
			137
		})]
		public virtual void retryLaterEv(object sender, int sessionId, short delay)
		{
			server = (CAPFServerIntFIPS)sender;
			CAPFClientMgrImpl.trace.println(new java.lang.StringBuffer().append("CAPF: the server is busy, retry in ").append((int)delay).append(" s").toString());
			// No reply is sent; the delay is traced as seconds and passed on unchanged.
			server.retryLater(delay);
		}

		[LineNumberTable(new byte[]
		{
			161,
			105,
			108,
			191,
			21,
			108,
			107,
			112
		})]
		public virtual void statusEnquiryEv(object sender, int sessionId)
		{
			server = (CAPFServerIntFIPS)sender;
			// Always reports success with no data.
			server.respond(CAPFClientMgrImpl.STATUS_RESPONSE, sessionId, CAPFReason.CAPF_REASON_SUCCESS, null);
		}

		/// <summary>Answers with the block encrypted or decrypted by the private key generated in
		/// this session.</summary>
		private void respondWithPrivateKey(byte type, int sessionId, int mode, byte[] block)
		{
			if (keypair == null)
			{
				// Encrypt and decrypt both report INVALID_ENCRYPT_OPERATION when no key was
				// generated.
				server.respond(type, sessionId, CAPFReason.CAPF_REASON_INVALID_ENCRYPT_OPERATION, null);
				return;
			}
			try
			{
				javax.crypto.Cipher cipher = javax.crypto.Cipher.getInstance("RSA/ECB/PKCS1Padding");
				cipher.init(mode, keypair.getPrivate());
				// PKCS#1 padding caps the input at key bytes minus 11: with a 1024-bit key a
				// 118-byte block fails and gets INVALID_ENCRYPT_OPERATION.
				server.respond(type, sessionId, CAPFReason.CAPF_REASON_SUCCESS, cipher.doFinal(block));
			}
			catch (GeneralSecurityException e)
			{
				CAPFClientMgrImpl.trace.println(new java.lang.StringBuffer().append("CAPF: ").append(e).toString());
				server.respond(type, sessionId, CAPFReason.CAPF_REASON_INVALID_ENCRYPT_OPERATION, null);
			}
		}

		private java.io.File storeFile()
		{
			// The store file sits in the server's certificate directory under the name from the
			// constructor.
			return new java.io.File(server.getCertificatePath(), clientCertStoreName);
		}

		private KeyStore loadStore()
		{
			return CAPFClientMgrImpl.loadCertStore(storeFile(), clientCertStorePassPhrase);
		}

		private void saveStore(KeyStore keyStore)
		{
			// Creates missing directories; existing ones are left as they are.
			new java.io.File(server.getCertificatePath()).mkdirs();
			// Opening the stream truncates the file, so the whole store is rewritten each time.
			java.io.FileOutputStream output = new java.io.FileOutputStream(storeFile().getPath());
			try
			{
				keyStore.store(output, clientCertStorePassPhrase);
			}
			finally
			{
				// The stream is closed even when store throws.
				output.close();
			}
		}

		/// <summary>The alias whose certificate has that issuer and serial number, or null.</summary>
		private static string findAlias(KeyStore keyStore, byte[] issuerName, byte[] serialNumber)
		{
			for (java.util.Enumeration aliases = keyStore.aliases(); aliases.hasMoreElements(); )
			{
				string alias = (string)aliases.nextElement();
				X509Certificate certificate = (X509Certificate)keyStore.getCertificate(alias);
				// Issuers are compared by exact encoded bytes, so an equal name with a different
				// encoding does not match.
				if (global::System.Linq.Enumerable.SequenceEqual(certificate.getIssuerX500Principal().getEncoded(), issuerName)
					&& global::System.Linq.Enumerable.SequenceEqual(certificate.getSerialNumber().toByteArray(), serialNumber))
				{
					return alias;
				}
			}
			return null;
		}
	}
}
