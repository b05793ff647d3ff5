namespace com.calranex.cti.client
{
	/// <summary>Attributes of a call the CTI Manager reports on their own (CallAttributeInfoEvent).</summary>
	public class CCNCallAttributeInfo : java.lang.Object
	{
	}
}
