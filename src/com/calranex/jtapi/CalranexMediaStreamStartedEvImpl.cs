namespace com.calranex.jtapi
{
	/// <summary>Media started to flow to the built-in bridge of a terminal connection.</summary>
	public sealed class CalranexMediaStreamStartedEvImpl : TermConnEvImpl
	{
		public const int ID = 1106;

		internal CalranexMediaStreamStartedEvImpl(TerminalConnectionImpl terminalConnection, int cause, int metaCode, int reason) : base("CalranexMediaStreamStartedEv", terminalConnection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return ID;
		}
	}
}
