namespace com.calranex.cti.client
{
	/// <summary>A call on a line.</summary>
	public interface ICCNCall
	{
		CCNCallID getCallID();

		CCNGlobalCallID getGlobalCallID();

		int getState();

		int getDestinationType();
	}
}
