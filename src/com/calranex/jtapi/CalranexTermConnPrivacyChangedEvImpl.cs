/*
 * Reports a privacy change on a terminal connection. It holds no data beyond what the base keeps,
 * and getID returns the constant ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>The privacy of a terminal connection changed.</summary>
	public sealed class CalranexTermConnPrivacyChangedEvImpl : TermConnEvImpl
	{
		public const int ID = 1103;

		internal CalranexTermConnPrivacyChangedEvImpl(TerminalConnectionImpl terminalConnection, int cause, int metaCode, int reason) : base("CalranexTermConnPrivacyChangedEv", terminalConnection, cause, metaCode, reason)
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
