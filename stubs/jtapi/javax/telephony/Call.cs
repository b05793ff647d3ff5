// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
namespace javax.telephony
{
	public interface Call
	{
		Connection[] getConnections();

		Provider getProvider();

		int getState();

		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int IDLE = 32;

			public const int ACTIVE = 33;

			public const int INVALID = 34;
		}
	}
}
