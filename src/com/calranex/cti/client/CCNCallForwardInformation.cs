namespace com.calranex.cti.client
{
	/// <summary>A call forward setting of a line: its type and where it forwards to.</summary>
	public class CCNCallForwardInformation : java.lang.Object
	{
		public int callForwardType;

		public string destination;
	}
}
