namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Watches the event thread's queue while the session lasts, every periodic-wakeup interval
	/// when wakeups are on: with queue statistics on, it traces the queue's size and raises the
	/// queue-size alarm when the size passes its threshold.
	/// </summary>
	internal sealed class QueueWatchThread : java.lang.Thread
	{
		private readonly Provider provider;

		internal QueueWatchThread(Provider provider)
			: base(new java.lang.StringBuffer().append("CTI QueueWatch ").append(provider.getProviderID()).toString())
		{
			this.provider = provider;
			setDaemon(true);
		}

		public override void run()
		{
			if (!provider.periodicWakeupEnabled || !provider.queueStatsEnabled || provider.periodicWakeupInterval <= 0)
			{
				return;
			}
			try
			{
				while (true)
				{
					sleep(provider.periodicWakeupInterval);
					int size = provider.eventThread.size();
					provider.zz.ctiDebugTrace(new java.lang.StringBuffer().append(provider).append(" EventThread queue size ").append(size).toString());
					if (size > provider.ProviderAuthenticationInfoEvent)
					{
						provider.zz.sendInfoAlarm(provider.queueSizeAlarmMnemonic, provider.calledPartyPi, java.lang.String.valueOf(size));
					}
				}
			}
			catch (java.lang.InterruptedException)
			{
			}
		}
	}
}
