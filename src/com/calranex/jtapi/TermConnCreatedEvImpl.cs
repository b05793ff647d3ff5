/*
 * Event reporting that a terminal connection was created; it passes its fixed name and cause, meta
 * code and reason to TermConnEvImpl, and getID returns TermConnCreatedEv's ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>A terminal connection was added to a connection.</summary>
	public sealed class TermConnCreatedEvImpl : TermConnEvImpl, javax.telephony.events.TermConnCreatedEv
	{
		internal TermConnCreatedEvImpl(javax.telephony.TerminalConnection terminalConnection, int cause, int metaCode, int reason) : base("TermConnCreatedEv", terminalConnection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.TermConnCreatedEv.__Fields.ID;
		}
	}
}
