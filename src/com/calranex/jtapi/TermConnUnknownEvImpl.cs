/*
 * Event reporting that a terminal connection's state is unknown; it passes a fixed name, cause,
 * meta code and reason to TermConnEvImpl, and getID returns TermConnUnknownEv's ID constant.
 */
namespace com.calranex.jtapi
{
	/// <summary>The terminal connection's state is unknown (TerminalConnection.UNKNOWN).</summary>
	public sealed class TermConnUnknownEvImpl : TermConnEvImpl, javax.telephony.events.TermConnUnknownEv
	{
		internal TermConnUnknownEvImpl(javax.telephony.TerminalConnection terminalConnection, int cause, int metaCode, int reason) : base("TermConnUnknownEv", terminalConnection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.TermConnUnknownEv.__Fields.ID;
		}
	}
}
