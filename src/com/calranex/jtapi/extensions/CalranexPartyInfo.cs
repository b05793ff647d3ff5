namespace com.calranex.jtapi.extensions
{
	/// <summary>A party of a call as the CTI Manager names it: number, names, presentation.</summary>
	public interface CalranexPartyInfo
	{
		javax.telephony.Address getAddress();
	}
}
