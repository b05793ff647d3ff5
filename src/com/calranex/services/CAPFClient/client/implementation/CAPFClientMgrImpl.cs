using com.calranex.services.tracing;
using java.io;
using java.security;
using java.security.cert;

namespace com.calranex.services.CAPFClient.client.implementation
{
	/// <summary>
	/// The CAPF client: one session with a CAPF server over TCP, in the project's own message
	/// format. Every message is its type byte and the session id (an int), then its fields; byte
	/// arrays go as an int length and the bytes, strings as Java's UTF.
	///   server to client: AUTH_REQUEST version authType random, KEY_GEN_REQUEST keySize (short),
	///     ENCRYPT_REQUEST / DECRYPT_REQUEST block, STORE_CERT_REQUEST certType count (short) and
	///     that many DER certificates, FETCH_CERT_REQUEST issuer serial, DELETE_CERT_REQUEST issuer
	///     serial reason info, ABORT_REQUEST, END_SESSION reason info, RETRY_LATER delay (short,
	///     seconds), STATUS_ENQUIRY
	///   client to server: START_SESSION (session id 0) version user instanceID, then each answer
	///     as its type, the session id, a reason byte and a byte array
	/// </summary>
	public class CAPFClientMgrImpl : java.lang.Object, CAPFClientMgr, CAPFServerIntFIPS
	{
		public const byte AUTH_REQUEST = 1;
		public const byte KEY_GEN_REQUEST = 2;
		public const byte ENCRYPT_REQUEST = 3;
		public const byte DECRYPT_REQUEST = 4;
		public const byte STORE_CERT_REQUEST = 5;
		public const byte FETCH_CERT_REQUEST = 6;
		public const byte DELETE_CERT_REQUEST = 7;
		public const byte ABORT_REQUEST = 8;
		public const byte END_SESSION = 9;
		public const byte RETRY_LATER = 10;
		public const byte STATUS_ENQUIRY = 11;
		public const byte START_SESSION = 20;
		public const byte AUTH_RESPONSE = 21;
		public const byte KEY_GEN_RESPONSE = 22;
		public const byte ENCRYPT_RESPONSE = 23;
		public const byte DECRYPT_RESPONSE = 24;
		public const byte STORE_CERT_RESPONSE = 25;
		public const byte FETCH_CERT_RESPONSE = 26;
		public const byte DELETE_CERT_RESPONSE = 27;
		public const byte ABORT_RESPONSE = 28;
		public const byte STATUS_RESPONSE = 29;

		private const byte PROTOCOL_VERSION = 1;

		/// <summary>The CAPF module's trace, enabled.</summary>
		internal static readonly ConditionalTrace trace = newTrace();

		private string userName;
		private string instanceID;
		private string authenticationString;
		private string certificatePath;
		private DataOutputStream output;
		private CAPFCertInstallStatusImpl status;
		private string reasonInfo;
		private short retryDelay;

		private static ConditionalTrace newTrace()
		{
			ConditionalTrace conditionalTrace = CAPFClientMgr.OUT.getTraceManager().getConditionalTrace(null, Trace.__Fields.INFORMATIONAL);
			conditionalTrace.enable();
			return conditionalTrace;
		}

		public virtual byte getCAPFProtocolVersion()
		{
			return PROTOCOL_VERSION;
		}

		/// <summary>
		/// Runs the session until the server ends it; a server that asks to retry later is
		/// connected again after its delay (at most RECONNECT_TIMEOUT). A server that cannot be
		/// reached or goes away gives CAPF_REASON_RESOURCE_NOT_AVAILABLE, one silent for
		/// EVENT_TIMEOUT CAPF_REASON_TIMEOUT.
		/// </summary>
		public virtual CAPFCertInstallStatus installCertificate(string server, int port, string userName, string instanceID, string authenticationString, string certificatePath, string certStorePassPhrase)
		{
			this.userName = userName;
			this.instanceID = instanceID;
			this.authenticationString = authenticationString;
			this.certificatePath = certificatePath;
			CAPFEventHandlerFIPS handler = new CAPFEventHandlerFIPS(certStorePassPhrase);
			while (true)
			{
				status = null;
				retryDelay = -1;
				java.net.Socket socket = new java.net.Socket();
				try
				{
					trace.println(new java.lang.StringBuffer().append("CAPF: connecting to ").append(server).append(":").append(port).append(" for ").append(getCertificateAlias()).toString());
					socket.connect(new java.net.InetSocketAddress(server, port), (int)CAPFClientMgr.EVENT_TIMEOUT);
					socket.setSoTimeout((int)CAPFClientMgr.EVENT_TIMEOUT);
					output = new DataOutputStream(socket.getOutputStream());
					DataInputStream input = new DataInputStream(socket.getInputStream());
					output.writeByte(START_SESSION);
					output.writeInt(0);
					output.writeByte(getCAPFProtocolVersion());
					output.writeUTF(userName);
					output.writeUTF(instanceID);
					output.flush();
					while (status == null && retryDelay < 0)
					{
						dispatch(handler, input);
					}
				}
				catch (java.net.SocketTimeoutException e)
				{
					end(CAPFReason.CAPF_REASON_TIMEOUT, e.getMessage());
				}
				catch (IOException e)
				{
					end(CAPFReason.CAPF_REASON_RESOURCE_NOT_AVAILABLE, e.getMessage());
				}
				finally
				{
					socket.close();
				}
				if (status != null)
				{
					return status;
				}
				java.lang.Thread.sleep(global::System.Math.Min(retryDelay * 1000L, CAPFClientMgr.RECONNECT_TIMEOUT));
			}
		}

		/// <summary>Reads the server's next request and hands it to the handler.</summary>
		private void dispatch(CAPFServerEv handler, DataInputStream input)
		{
			byte type = input.readByte();
			int sessionId = input.readInt();
			switch (type)
			{
				case AUTH_REQUEST:
					{
						byte version = input.readByte();
						byte authenticationType = input.readByte();
						handler.autherizationEv(this, sessionId, version, authenticationType, readBytes(input));
						break;
					}
				case KEY_GEN_REQUEST:
					handler.keyGenerationEv(this, sessionId, input.readShort());
					break;
				case ENCRYPT_REQUEST:
					handler.encryptionEv(this, sessionId, readBytes(input));
					break;
				case DECRYPT_REQUEST:
					handler.decryptionEv(this, sessionId, readBytes(input));
					break;
				case STORE_CERT_REQUEST:
					{
						byte certType = input.readByte();
						X509Certificate[] certs = new X509Certificate[input.readShort()];
						CertificateFactory factory = CertificateFactory.getInstance("X.509");
						for (int i = 0; i < certs.Length; i++)
						{
							certs[i] = (X509Certificate)factory.generateCertificate(new ByteArrayInputStream(readBytes(input)));
						}
						handler.storeCertEv(this, sessionId, certType, certs);
						break;
					}
				case FETCH_CERT_REQUEST:
					{
						byte[] issuerName = readBytes(input);
						handler.fetchCertEv(this, sessionId, issuerName, readBytes(input));
						break;
					}
				case DELETE_CERT_REQUEST:
					{
						byte[] issuerName = readBytes(input);
						byte[] serialNumber = readBytes(input);
						byte reason = input.readByte();
						handler.deleteCertEv(this, sessionId, issuerName, serialNumber, reason, input.readUTF());
						break;
					}
				case ABORT_REQUEST:
					handler.abortProcessEv(this, sessionId);
					break;
				case END_SESSION:
					{
						byte reason = input.readByte();
						handler.endSessionEv(this, sessionId, reason, input.readUTF());
						break;
					}
				case RETRY_LATER:
					handler.retryLaterEv(this, sessionId, input.readShort());
					break;
				case STATUS_ENQUIRY:
					handler.statusEnquiryEv(this, sessionId);
					break;
				default:
					throw new IOException(new java.lang.StringBuffer().append("unknown CAPF message ").append((int)type).toString());
			}
		}

		private static byte[] readBytes(DataInputStream input)
		{
			byte[] bytes = new byte[input.readInt()];
			input.readFully(bytes);
			return bytes;
		}

		public virtual string getAuthenticationString()
		{
			return authenticationString;
		}

		public virtual string getCertificatePath()
		{
			return certificatePath;
		}

		public virtual string getCertificateAlias()
		{
			return certificateAlias(userName, instanceID);
		}

		public virtual void respond(byte type, int sessionId, byte reason, byte[] data)
		{
			byte[] bytes = data == null ? new byte[0] : data;
			output.writeByte(type);
			output.writeInt(sessionId);
			output.writeByte(reason);
			output.writeInt(bytes.Length);
			output.write(bytes, 0, bytes.Length);
			output.flush();
		}

		public virtual void sessionEnded(byte reason, string reasonInfo)
		{
			end(reason, reasonInfo);
		}

		public virtual void retryLater(short delay)
		{
			retryDelay = delay;
		}

		private void end(int reason, string info)
		{
			status = new CAPFCertInstallStatusImpl(reason == CAPFReason.CAPF_REASON_SUCCESS, reason);
			reasonInfo = info;
			trace.println(new java.lang.StringBuffer().append("CAPF: session for ").append(getCertificateAlias()).append(" ended: ").append(reasonName(reason)).append(" ").append(info).toString());
		}

		/// <summary>What the server (or the connection) said when the session ended.</summary>
		public virtual string getReasonInfo()
		{
			return reasonInfo;
		}

		/// <summary>The alias of a user's security instance in the client certificate store.</summary>
		public static string certificateAlias(string userName, string instanceID)
		{
			return new java.lang.StringBuffer().append(userName).append(":").append(instanceID).toString();
		}

		/// <summary>The name of a CAPFReason code, as CAPFReason declares it.</summary>
		public static string reasonName(int reason)
		{
			foreach (global::System.Reflection.FieldInfo field in typeof(CAPFReason).GetFields())
			{
				if (field.IsLiteral && (byte)field.GetValue(null) == reason)
				{
					return field.Name;
				}
			}
			return new java.lang.StringBuffer().append("CAPF reason ").append(reason).toString();
		}

		/// <summary>The certificate store in that file (empty when there is none), opened with the
		/// pass phrase.</summary>
		public static KeyStore loadCertStore(File file, char[] passPhrase)
		{
			KeyStore keyStore = KeyStore.getInstance("PKCS12");
			if (!file.exists())
			{
				keyStore.load(null, passPhrase);
				return keyStore;
			}
			FileInputStream input = new FileInputStream(file);
			try
			{
				keyStore.load(input, passPhrase);
			}
			finally
			{
				input.close();
			}
			return keyStore;
		}
	}
}
