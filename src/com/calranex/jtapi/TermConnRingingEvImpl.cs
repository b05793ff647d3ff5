/*
 * Event reporting that a terminal connection is ringing; it forwards its fixed name, cause, meta
 * code and reason to TermConnEvImpl, and getID returns TermConnRingingEv's ID constant.
 */
namespace com.calranex.jtapi
{
	/// <summary>The terminal is ringing for the call (TerminalConnection.RINGING).</summary>
	public sealed class TermConnRingingEvImpl : TermConnEvImpl, javax.telephony.events.TermConnRingingEv
	{
		internal TermConnRingingEvImpl(javax.telephony.TerminalConnection terminalConnection, int cause, int metaCode, int reason) : base("TermConnRingingEv", terminalConnection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.TermConnRingingEv.__Fields.ID;
		}
	}
}
