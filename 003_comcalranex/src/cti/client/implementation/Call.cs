namespace com.calranex.cti.client.implementation
{
	/// <summary>A call on a line of the provider's devices.</summary>
	public class Call : java.lang.Object
	{
	}
}
