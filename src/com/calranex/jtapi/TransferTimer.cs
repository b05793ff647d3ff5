namespace com.calranex.jtapi
{
	/// <summary>
	/// The transfer timer: a transfer whose events are held back for a hunt connection is given the
	/// seconds to end; if it has not ended by then (ended is not set), its manager is cleaned up so it
	/// does not wait for ever.
	/// </summary>
	internal sealed class TransferTimer : java.lang.Thread
	{
		internal com.calranex.cti.util.Condition ended = new com.calranex.cti.util.Condition();

		private readonly TransferManager transferManager;

		private readonly int seconds;

		internal TransferTimer(TransferManager transferManager, int seconds)
			: base(new java.lang.StringBuffer().append("TransferTimer ").append(transferManager.getTransactionID()).toString())
		{
			this.transferManager = transferManager;
			this.seconds = seconds;
			setDaemon(true);
		}

		public override void run()
		{
			if (!ended.waitTrue(seconds * 1000L))
			{
				lock (transferManager.getTransferTimerLock())
				{
					transferManager.provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("TransferTimer: transfer not ended after ").append(seconds).append(" seconds, TransactionID=").append(transferManager.getTransactionID()).toString());
					transferManager.cleanup();
				}
			}
		}
	}
}
