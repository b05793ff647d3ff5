namespace com.calranex.jtapi
{
	/// <summary>A terminal connection was selected or deselected on its line.</summary>
	public sealed class CalranexTermConnSelectChangedEvImpl : TermConnEvImpl
	{
		public const int ID = 1104;

		internal CalranexTermConnSelectChangedEvImpl(TerminalConnectionImpl terminalConnection, int cause, int metaCode, int reason) : base("CalranexTermConnSelectChangedEv", terminalConnection, cause, metaCode, reason)
		{
		}

		public static void EnsureLoaded()
		{
		}

		public override int getID()
		{
			return ID;
		}
	}
}
