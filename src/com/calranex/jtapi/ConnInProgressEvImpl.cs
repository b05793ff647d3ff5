/*
 * Signals that a connection is in progress. The base keeps the connection, cause, meta code and
 * reason, and getID returns ConnInProgressEv's ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>A connection is in progress (Connection.INPROGRESS).</summary>
	public sealed class ConnInProgressEvImpl : ConnEvImpl, javax.telephony.events.ConnInProgressEv
	{
		internal ConnInProgressEvImpl(javax.telephony.Connection connection, int cause, int metaCode, int reason) : base("ConnInProgressEv", connection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.ConnInProgressEv.__Fields.ID;
		}
	}
}
