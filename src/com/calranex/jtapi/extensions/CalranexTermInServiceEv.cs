namespace com.calranex.jtapi.extensions
{
	/// <summary>
	/// Sent to a terminal's observers when the phone comes into service.
	/// </summary>
	public interface CalranexTermInServiceEv : javax.telephony.events.TermEv
	{
		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int ID = 1001;
		}
	}
}
