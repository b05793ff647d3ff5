namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Watches the server's heartbeat: every message that arrives counts, and when two intervals in
	/// a row pass without one, the session ends.
	/// </summary>
	internal sealed class ServerHeartbeatWatch : java.lang.Thread
	{
		private readonly Provider provider;

		private readonly int interval;

		private int eventCount;

		internal ServerHeartbeatWatch(Provider provider, int interval)
			: base(new java.lang.StringBuffer().append("CTI ServerHeartbeatWatch ").append(provider.getProviderID()).toString())
		{
			this.provider = provider;
			this.interval = interval;
			setDaemon(true);
		}

		internal void incrementEventCount()
		{
			global::System.Threading.Interlocked.Increment(ref eventCount);
		}

		public override void run()
		{
			if (interval <= 0)
			{
				return;
			}
			try
			{
				int last = global::System.Threading.Volatile.Read(ref eventCount);
				int missed = 0;
				while (missed < 2)
				{
					sleep(interval * 1000L);
					int now = global::System.Threading.Volatile.Read(ref eventCount);
					missed = now == last ? missed + 1 : 0;
					last = now;
				}
				provider.heartbeatMissed();
			}
			catch (java.lang.InterruptedException)
			{
			}
		}
	}
}
