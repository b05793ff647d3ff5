/*
 * Signals that a connection disconnected. The base keeps the connection, cause, meta code and
 * reason, and getID returns ConnDisconnectedEv's ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>A connection has left the call (Connection.DISCONNECTED).</summary>
	public sealed class ConnDisconnectedEvImpl : ConnEvImpl, javax.telephony.events.ConnDisconnectedEv
	{
		internal ConnDisconnectedEvImpl(javax.telephony.Connection connection, int cause, int metaCode, int reason) : base("ConnDisconnectedEv", connection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.ConnDisconnectedEv.__Fields.ID;
		}
	}
}
