/*
 * Event reporting that a terminal connection dropped; the base TermConnEvImpl takes its fixed name
 * plus cause, meta code and reason, while getID returns TermConnDroppedEv's ID constant.
 */
namespace com.calranex.jtapi
{
	/// <summary>The terminal has left the call (TerminalConnection.DROPPED).</summary>
	public sealed class TermConnDroppedEvImpl : TermConnEvImpl, javax.telephony.events.TermConnDroppedEv
	{
		internal TermConnDroppedEvImpl(javax.telephony.TerminalConnection terminalConnection, int cause, int metaCode, int reason) : base("TermConnDroppedEv", terminalConnection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.TermConnDroppedEv.__Fields.ID;
		}
	}
}
