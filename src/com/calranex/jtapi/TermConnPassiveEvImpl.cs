/*
 * Event reporting that a terminal connection became passive; it gives TermConnEvImpl its fixed
 * name with cause, meta code and reason, and getID returns TermConnPassiveEv's ID constant.
 */
namespace com.calranex.jtapi
{
	/// <summary>The terminal shares the call without taking part (TerminalConnection.PASSIVE).</summary>
	public sealed class TermConnPassiveEvImpl : TermConnEvImpl, javax.telephony.events.TermConnPassiveEv
	{
		internal TermConnPassiveEvImpl(javax.telephony.TerminalConnection terminalConnection, int cause, int metaCode, int reason) : base("TermConnPassiveEv", terminalConnection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.TermConnPassiveEv.__Fields.ID;
		}
	}
}
