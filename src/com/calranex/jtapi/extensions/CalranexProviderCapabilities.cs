namespace com.calranex.jtapi.extensions
{
	/// <summary>
	/// The rights of a CalranexProvider's login.
	/// </summary>
	public interface CalranexProviderCapabilities : javax.telephony.ProviderCapabilities
	{
		/// <summary>True when the login may observe any device, so createTerminal can be used.</summary>
		bool canObserveAnyTerminal();
	}
}
