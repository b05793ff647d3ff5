/*
 * Signals that a connection is connected. The base keeps the connection, cause, meta code and
 * reason, and getID returns ConnConnectedEv's ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>A connection is connected (Connection.CONNECTED).</summary>
	public sealed class ConnConnectedEvImpl : ConnEvImpl, javax.telephony.events.ConnConnectedEv
	{
		internal ConnConnectedEvImpl(javax.telephony.Connection connection, int cause, int metaCode, int reason) : base("ConnConnectedEv", connection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.ConnConnectedEv.__Fields.ID;
		}
	}
}
