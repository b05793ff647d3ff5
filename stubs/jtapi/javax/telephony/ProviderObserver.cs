// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
using javax.telephony.events;

namespace javax.telephony
{
	public interface ProviderObserver
	{
		void providerChangedEvent(ProvEv[] eventList);
	}
}
