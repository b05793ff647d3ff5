// Stand-in for the JTAPI telephony API (javax.telephony.events): only the members that the project's code calls.
namespace javax.telephony.events
{
	public interface TermConnUnknownEv : TermConnEv
	{
		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int ID = 120;
		}
	}
}
