namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Sends the client's heartbeat to the server every interval the server asked for, for as long
	/// as the session lasts.
	/// </summary>
	internal sealed class ClientHeartbeatThread : java.lang.Thread
	{
		private readonly Provider provider;

		private readonly int interval;

		internal ClientHeartbeatThread(Provider provider, int interval)
			: base(new java.lang.StringBuffer().append("CTI ClientHeartbeat ").append(provider.getProviderID()).toString())
		{
			this.provider = provider;
			this.interval = interval;
			setDaemon(true);
		}

		public override void run()
		{
			if (interval <= 0)
			{
				return;
			}
			try
			{
				while (true)
				{
					sleep(interval * 1000L);
					provider.sendMessage(new com.calranex.cti.protocol.Heartbeat());
				}
			}
			catch (java.lang.InterruptedException)
			{
			}
			catch (global::System.Exception ex)
			{
				provider.logApplicationException(ex);
			}
		}
	}
}
