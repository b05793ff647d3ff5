namespace com.calranex.cti.client
{
	/// <summary>The observer of an open line.</summary>
	public interface ICCNLineEvents
	{
	}
}
