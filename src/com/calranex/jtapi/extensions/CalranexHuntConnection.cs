namespace com.calranex.jtapi.extensions
{
	/// <summary>The connection of a hunt pilot: the agents' connections stand behind it.</summary>
	public interface CalranexHuntConnection : CalranexConnection
	{
		/// <summary>The connections of the agents the hunt pilot offered the call to, or null.</summary>
		CalranexConnection[] getAgentConnections();
	}
}
