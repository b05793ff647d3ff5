namespace com.calranex.jtapi.extensions
{
	/// <summary>
	/// Sent to a provider's observers when a call's park status on a park number changes (parked,
	/// reminder, retrieved, abandoned, forwarded: the CTI PARKSTATUS values), when the provider may
	/// monitor park numbers.
	/// </summary>
	public interface CalranexProvCallParkEv : javax.telephony.events.ProvEv
	{
		int getParkState();

		string getParkDN();

		string getParkedParty();

		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int ID = 1030;
		}
	}
}
