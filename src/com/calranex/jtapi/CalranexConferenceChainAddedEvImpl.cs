/*
 * Reports a connection joining a conference chain and keeps that chain for getConferenceChain. The
 * base receives the connection, cause and meta code, plus a reason of 0, since the constructor
 * takes none.
 */
namespace com.calranex.jtapi
{
	/// <summary>A connection of the call joined a conference chain.</summary>
	public sealed class CalranexConferenceChainAddedEvImpl : ConnEvImpl
	{
		public const int ID = 1102;

		private readonly CalranexConferenceChainImpl conferenceChain;

		internal CalranexConferenceChainAddedEvImpl(CalranexConferenceChainImpl conferenceChain, javax.telephony.Connection connection, int cause, int metaCode) : base("CalranexConferenceChainAddedEv", connection, cause, metaCode, 0)
		{
			this.conferenceChain = conferenceChain;
		}

		public CalranexConferenceChainImpl getConferenceChain()
		{
			return conferenceChain;
		}

		public override int getID()
		{
			return ID;
		}
	}
}
