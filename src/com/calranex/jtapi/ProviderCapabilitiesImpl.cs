namespace com.calranex.jtapi
{
	/// <summary>
	/// The rights the CTI Manager granted the provider's login.
	/// </summary>
	public sealed class ProviderCapabilitiesImpl : java.lang.Object, com.calranex.jtapi.extensions.CalranexProviderCapabilities
	{
		private readonly bool observeAnyTerminal;

		internal ProviderCapabilitiesImpl(bool observeAnyTerminal)
		{
			this.observeAnyTerminal = observeAnyTerminal;
		}

		public bool canObserveAnyTerminal()
		{
			return observeAnyTerminal;
		}
	}
}
