/*
 * Signals that a connection's state is unknown. The base keeps the connection, cause, meta code
 * and reason, and getID returns ConnUnknownEv's ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>A connection's state is unknown (Connection.UNKNOWN).</summary>
	public sealed class ConnUnknownEvImpl : ConnEvImpl, javax.telephony.events.ConnUnknownEv
	{
		internal ConnUnknownEvImpl(javax.telephony.Connection connection, int cause, int metaCode, int reason) : base("ConnUnknownEv", connection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.ConnUnknownEv.__Fields.ID;
		}
	}
}
