/*
 * Callbacks for each server request a CAPF session reads; CAPFClientMgrImpl's dispatch decodes the
 * request's fields, then calls the matching method with itself as sender and the message's session
 * id.
 */
using java.security.cert;

namespace com.calranex.services.CAPFClient.client
{
	/// <summary>
	/// The CAPF server's requests in one session; sender is the CAPFServerIntFIPS session that
	/// received it and takes the answer.
	/// </summary>
	public interface CAPFServerEv
	{
		void autherizationEv(object sender, int sessionId, byte version, byte authenticationType, byte[] random);

		void keyGenerationEv(object sender, int sessionId, short keySize);

		void encryptionEv(object sender, int sessionId, byte[] dataBlock);

		void decryptionEv(object sender, int sessionId, byte[] encryptedBlock);

		/// <summary>
		/// The certs arrive already parsed as X.509 from the message's DER blocks.
		/// </summary>
		void storeCertEv(object sender, int sessionId, byte certType, X509Certificate[] certs);

		void fetchCertEv(object sender, int sessionId, byte[] issuerName, byte[] serialNumber);

		void deleteCertEv(object sender, int sessionId, byte[] issuerName, byte[] serialNumber, byte reason, string reasonInfo);

		void abortProcessEv(object sender, int sessionId);

		/// <summary>
		/// The session's read loop keeps going until the handler calls the sender's sessionEnded or
		/// retryLater.
		/// </summary>
		void endSessionEv(object sender, int sessionId, byte reason, string reasonInfo);

		void retryLaterEv(object sender, int sessionId, short delay);

		void statusEnquiryEv(object sender, int sessionId);
	}
}
