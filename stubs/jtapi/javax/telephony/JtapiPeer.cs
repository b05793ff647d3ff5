// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	public interface JtapiPeer
	{
		/// <summary>Opens a provider from a provider string (the implementation defines its form).</summary>
		Provider getProvider(string providerString);
	}
}
