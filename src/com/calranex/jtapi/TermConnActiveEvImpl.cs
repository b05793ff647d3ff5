/*
 * Event reporting that a terminal connection became active; it hands its fixed name and the cause,
 * meta code and reason to TermConnEvImpl.
 */
namespace com.calranex.jtapi
{
	/// <summary>The terminal takes part in the call (TerminalConnection.ACTIVE).</summary>
	public sealed class TermConnActiveEvImpl : TermConnEvImpl, javax.telephony.events.TermConnActiveEv
	{
		internal TermConnActiveEvImpl(javax.telephony.TerminalConnection terminalConnection, int cause, int metaCode, int reason) : base("TermConnActiveEv", terminalConnection, cause, metaCode, reason)
		{
		}

		/// <summary>
		/// Returns TermConnActiveEv's ID constant, which tells this event apart from the other
		/// terminal connection events.
		/// </summary>
		public override int getID()
		{
			return javax.telephony.events.TermConnActiveEv.__Fields.ID;
		}
	}
}
