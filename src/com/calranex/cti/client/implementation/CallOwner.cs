namespace com.calranex.cti.client.implementation
{
	/// <summary>What owns calls: the provider, which keeps them in its call map.</summary>
	public interface CallOwner
	{
	}
}
