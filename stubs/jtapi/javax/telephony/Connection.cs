// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	public interface Connection
	{
		Address getAddress();

		Call getCall();

		TerminalConnection[] getTerminalConnections();

		int getState();

		void disconnect();

		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int IDLE = 48;

			public const int INPROGRESS = 49;

			public const int ALERTING = 50;

			public const int CONNECTED = 51;

			public const int DISCONNECTED = 52;

			public const int FAILED = 53;

			public const int UNKNOWN = 54;
		}
	}
}
