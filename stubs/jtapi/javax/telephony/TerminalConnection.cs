// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	public interface TerminalConnection
	{
		int getState();

		Terminal getTerminal();

		Connection getConnection();

		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int IDLE = 64;

			public const int RINGING = 65;

			public const int PASSIVE = 66;

			/// <summary>The state of a terminal connection whose terminal takes part in the call (67, as CallManager compares it).</summary>
			public const int ACTIVE = 67;

			public const int DROPPED = 68;

			public const int UNKNOWN = 69;
		}
	}
}
