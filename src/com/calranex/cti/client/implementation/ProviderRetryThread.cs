namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Reopens a provider whose session ended without the application closing it: after each
	/// retry interval it tries the servers again, up to the configured number of attempts (without
	/// limit when that is 0). It ends when the provider is closed.
	/// </summary>
	internal sealed class ProviderRetryThread : java.lang.Thread
	{
		private readonly Provider provider;

		private readonly int interval;

		private readonly int attempts;

		internal ProviderRetryThread(Provider provider, int interval, int attempts)
			: base(new java.lang.StringBuffer().append("CTI ProviderRetry ").append(provider.getProviderID()).toString())
		{
			this.provider = provider;
			this.interval = interval;
			this.attempts = attempts;
			setDaemon(true);
		}

		/// <summary>Loads the class before the provider starts one, as EnsureLoaded does elsewhere.</summary>
		internal static void EnsureLoaded()
		{
		}

		public override void run()
		{
			try
			{
				while (!provider.yp)
				{
					lock (provider.addHandshakeCompletedListener)
					{
						while (provider.zs && !provider.yp)
						{
							global::System.Threading.Monitor.Wait(provider.addHandshakeCompletedListener);
						}
					}
					if (provider.yp || !reopen())
					{
						return;
					}
				}
			}
			catch (global::System.Threading.ThreadInterruptedException)
			{
			}
			catch (java.lang.InterruptedException)
			{
			}
		}

		private bool reopen()
		{
			for (int attempt = 1; attempts == 0 || attempt <= attempts; attempt++)
			{
				sleep(interval * 1000L);
				if (provider.yp)
				{
					return false;
				}
				try
				{
					provider.clientHeartbeat = true;
					provider.tryOpen();
					return true;
				}
				catch (CCNException ex)
				{
					provider.zz.errorTrace(new java.lang.StringBuffer().append(provider).append(" reopen attempt ").append(attempt).append(" failed: ").append(java.lang.Throwable.instancehelper_toString(ex)).toString());
				}
			}
			return false;
		}
	}
}
