// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	/// <summary>Thrown by JtapiPeerFactory when the named peer class cannot be loaded or created.</summary>
	[global::System.Serializable]
	public class JtapiPeerUnavailableException : java.lang.Exception
	{
		public JtapiPeerUnavailableException(string message, global::System.Exception cause) : base(message, cause)
		{
		}
	}
}
