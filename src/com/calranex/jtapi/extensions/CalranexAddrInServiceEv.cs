namespace com.calranex.jtapi.extensions
{
	/// <summary>Sent to an address's observers when its line comes into service.</summary>
	public interface CalranexAddrInServiceEv : javax.telephony.events.AddrEv
	{
	}
}
