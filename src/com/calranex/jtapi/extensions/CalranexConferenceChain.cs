namespace com.calranex.jtapi.extensions
{
	/// <summary>Conferences linked to each other through a bridge party.</summary>
	public interface CalranexConferenceChain
	{
	}
}
