// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	public interface Provider
	{
		int getState();

		void addObserver(ProviderObserver observer);

		void removeObserver(ProviderObserver observer);

		/// <summary>The terminal of that name; an unknown name throws InvalidArgumentException.</summary>
		Terminal getTerminal(string name);

		ProviderCapabilities getCapabilities();

		Call createCall();

		Address getAddress(string number);

		void shutdown();

		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			/// <summary>The provider's state once it is in service (16, as JTAPIWorker compares getState()).</summary>
			public const int IN_SERVICE = 16;
		}
	}
}
