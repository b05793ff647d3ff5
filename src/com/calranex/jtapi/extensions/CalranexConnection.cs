namespace com.calranex.jtapi.extensions
{
	/// <summary>A party of a call of the CTI Manager.</summary>
	public interface CalranexConnection : javax.telephony.Connection
	{
	}
}
