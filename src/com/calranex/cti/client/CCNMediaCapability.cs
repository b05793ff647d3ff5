namespace com.calranex.cti.client
{
	/// <summary>A media capability a device registers with.</summary>
	public class CCNMediaCapability : java.lang.Object
	{
	}
}
