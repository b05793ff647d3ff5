using com.calranex.services.CAPFClient.client;

namespace com.calranex.services.CAPFClient
{
	/// <summary>
	/// Enrols a certificate with a CAPF server for a user's security instance.
	/// </summary>
	public interface CAPFClient
	{
		/// <summary>
		/// Opens a session with the CAPF server at server:port for userName and instanceID,
		/// authenticates with the authentication string, and stores the issued certificate with its
		/// private key in the client certificate store in certificatePath, protected by the pass
		/// phrase. The status says whether it was stored, and the CAPFReason.
		/// </summary>
		CAPFCertInstallStatus installCertificate(string server, int port, string userName, string instanceID, string authenticationString, string certificatePath, string certStorePassPhrase);
	}
}
