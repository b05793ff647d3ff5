namespace com.calranex.jtapi
{
	/// <summary>Media to the built-in bridge of a terminal connection ended, for endReason.</summary>
	public sealed class CalranexMediaStreamEndedEvImpl : TermConnEvImpl
	{
		public const int ID = 1107;

		private readonly int endReason;

		internal CalranexMediaStreamEndedEvImpl(TerminalConnectionImpl terminalConnection, int endReason, int cause, int metaCode, int reason) : base("CalranexMediaStreamEndedEv", terminalConnection, cause, metaCode, reason)
		{
			this.endReason = endReason;
		}

		public int getEndReason()
		{
			return endReason;
		}

		public override int getID()
		{
			return ID;
		}
	}
}
