/*
 * Signals that a connection was added to a call. The base keeps the connection, cause, meta code
 * and reason, and getID returns ConnCreatedEv's ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>A connection was added to the call.</summary>
	public sealed class ConnCreatedEvImpl : ConnEvImpl, javax.telephony.events.ConnCreatedEv
	{
		internal ConnCreatedEvImpl(javax.telephony.Connection connection, int cause, int metaCode, int reason) : base("ConnCreatedEv", connection, cause, metaCode, reason)
		{
		}

		public static void EnsureLoaded()
		{
		}

		public override int getID()
		{
			return javax.telephony.events.ConnCreatedEv.__Fields.ID;
		}
	}
}
