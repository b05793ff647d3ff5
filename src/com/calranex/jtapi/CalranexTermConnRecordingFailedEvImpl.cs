/*
 * Reports failed recording on a terminal connection. It holds nothing beyond the base's data, and
 * getID returns the constant ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>The recording of a terminal connection failed.</summary>
	public sealed class CalranexTermConnRecordingFailedEvImpl : TermConnEvImpl
	{
		public const int ID = 1112;

		internal CalranexTermConnRecordingFailedEvImpl(TerminalConnectionImpl terminalConnection, int cause, int metaCode, int reason) : base("CalranexTermConnRecordingFailedEv", terminalConnection, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return ID;
		}
	}
}
