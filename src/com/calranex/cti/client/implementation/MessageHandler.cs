namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Takes the messages that arrive on a session.
	/// </summary>
	public interface MessageHandler
	{
		void handleMessage(object owner, com.calranex.cti.protocol.Message message);
	}
}
