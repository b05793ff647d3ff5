/*
 * Signals that a connection is alerting. The base keeps the connection, cause, meta code and
 * reason, and getID returns ConnAlertingEv's ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>A connection is alerting (Connection.ALERTING).</summary>
	public sealed class ConnAlertingEvImpl : ConnEvImpl, javax.telephony.events.ConnAlertingEv
	{
		internal ConnAlertingEvImpl(javax.telephony.Connection connection, int cause, int metaCode, int reason) : base("ConnAlertingEv", connection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.ConnAlertingEv.__Fields.ID;
		}
	}
}
