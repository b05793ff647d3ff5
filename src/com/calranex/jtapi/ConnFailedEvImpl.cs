/*
 * Signals that a connection failed. The base keeps the connection, cause, meta code and reason,
 * and getID returns ConnFailedEv's ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>A connection has failed (Connection.FAILED).</summary>
	public sealed class ConnFailedEvImpl : ConnEvImpl, javax.telephony.events.ConnFailedEv
	{
		internal ConnFailedEvImpl(javax.telephony.Connection connection, int cause, int metaCode, int reason) : base("ConnFailedEv", connection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.ConnFailedEv.__Fields.ID;
		}
	}
}
