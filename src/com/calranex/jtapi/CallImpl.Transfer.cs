namespace com.calranex.jtapi
{
	/// <summary>
	/// The call's part in transfers and conferences: the transfer or conference transaction it is
	/// bound to, its conference chain, its transfer controller, and whether it was made up for a
	/// transfer (a temporary final call).
	/// </summary>
	public partial class CallImpl
	{
		private TransferManager transferManager;
		private ConferenceManager conferenceManager;
		private javax.telephony.TerminalConnection transferController;
		private bool tempFeatureCallObject;

		internal TransferManager I()
		{
			return transferManager;
		}

		internal void I(TransferManager transferManager)
		{
			this.transferManager = transferManager;
		}

		internal ConferenceManager Z()
		{
			return conferenceManager;
		}

		internal void Z(ConferenceManager conferenceManager)
		{
			this.conferenceManager = conferenceManager;
		}

		/// <summary>The conference chain that links this call, or null.</summary>
		public CalranexConferenceChainImpl getConferenceChain()
		{
			return cqh.crq.J().Z(this);
		}

		/// <summary>The terminal connection the application named to transfer the call, or null.</summary>
		public javax.telephony.TerminalConnection getTransferController()
		{
			return transferController;
		}

		public void setTransferController(javax.telephony.TerminalConnection terminalConnection)
		{
			transferController = terminalConnection;
		}

		internal bool getTempFeatureCallObject()
		{
			return tempFeatureCallObject;
		}

		internal void setTempFeatureCallObject(bool temporary)
		{
			tempFeatureCallObject = temporary;
		}
	}
}
