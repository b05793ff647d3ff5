namespace com.calranex.services.CAPFClient.client
{
	/// <summary>
	/// One session with a CAPF server, as its event handler sees it: what the session is for, and
	/// the way back to the server.
	/// </summary>
	public interface CAPFServerIntFIPS
	{
		string getAuthenticationString();

		string getCertificatePath();

		/// <summary>The alias of the user's instance in the client certificate store.</summary>
		string getCertificateAlias();

		/// <summary>Sends the answer of the given type: a CAPFReason (or, for authentication, the
		/// CAPFAuthenticationType used) and its data.</summary>
		void respond(byte type, int sessionId, byte reason, byte[] data);

		/// <summary>The server ended the session with this CAPFReason.</summary>
		void sessionEnded(byte reason, string reasonInfo);

		/// <summary>The server is busy: connect again after delay seconds.</summary>
		void retryLater(short delay);
	}
}
