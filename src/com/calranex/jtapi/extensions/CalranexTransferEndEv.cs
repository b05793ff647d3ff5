namespace com.calranex.jtapi.extensions
{
	/// <summary>
	/// Sent to the observers of a transfer's calls when it ends, telling whether it succeeded.
	/// </summary>
	public interface CalranexTransferEndEv : javax.telephony.events.CallEv
	{
		javax.telephony.Call getFinalCall();

		javax.telephony.Call getTransferredCall();

		bool isSuccess();

		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int ID = 1021;
		}
	}
}
