namespace com.calranex.cti.client
{
	/// <summary>The parties of a call and how it came about.</summary>
	public interface ICCNCallInfo
	{
		string getCallingParty();

		string getCalledParty();

		int getOrigin();

		int getReason();
	}
}
