namespace com.calranex.jtapi.extensions
{
	/// <summary>
	/// Sent to the observers of both calls of a transfer when it starts: the call that survives, the
	/// call transferred into it, and the controller that transfers.
	/// </summary>
	public interface CalranexTransferStartEv : javax.telephony.events.CallEv
	{
		javax.telephony.Call getFinalCall();

		javax.telephony.Call getTransferredCall();

		javax.telephony.Address getTransferControllerAddress();

		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int ID = 1020;
		}
	}
}
