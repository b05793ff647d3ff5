namespace com.calranex.jtapi.extensions
{
	/// <summary>
	/// A phone of the CTI Manager: it has a service state, and data can be pushed to it.
	/// </summary>
	public interface CalranexTerminal : javax.telephony.Terminal
	{
		/// <summary>IN_SERVICE once the phone is registered and observed, else OUT_OF_SERVICE.</summary>
		int getState();

		/// <summary>Pushes the data to the phone and returns the phone's reply.</summary>
		string sendData(string data);

		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int OUT_OF_SERVICE = 0;

			public const int IN_SERVICE = 1;
		}
	}
}
