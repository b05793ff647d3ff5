// Stand-in for the JTAPI telephony API (javax.telephony.events): only the members that the project's code calls.
namespace javax.telephony.events
{
	public interface CallEv : Ev
	{
		Call getCall();
	}
}
