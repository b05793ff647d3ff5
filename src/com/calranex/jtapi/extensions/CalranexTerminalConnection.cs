namespace com.calranex.jtapi.extensions
{
	/// <summary>A phone's part in a call of the CTI Manager.</summary>
	public interface CalranexTerminalConnection : javax.telephony.TerminalConnection
	{
	}
}
