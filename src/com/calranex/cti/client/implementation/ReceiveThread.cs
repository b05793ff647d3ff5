namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Reads the messages of a session one after another and hands each to the session's handler;
	/// when the connection ends it tells the provider that owns the session.
	/// </summary>
	public sealed class ReceiveThread : java.lang.Thread
	{
		private readonly com.calranex.cti.protocol.MessageInputStream input;

		private readonly MessageHandler handler;

		private readonly object owner;

		public ReceiveThread(com.calranex.cti.protocol.MessageInputStream input, MessageHandler handler, object owner)
			: base("CTI ReceiveThread")
		{
			this.input = input;
			this.handler = handler;
			this.owner = owner;
			setDaemon(true);
		}

		public override void run()
		{
			Provider provider = (Provider)owner;
			provider.sessionStarted(owner);
			try
			{
				while (true)
				{
					handler.handleMessage(owner, input.readMessage());
				}
			}
			catch (global::System.Exception ex)
			{
				if (provider.zz.ctiImplDebugTraceEnabled())
				{
					provider.zz.ctiImplDebugTrace(new java.lang.StringBuffer().append(provider).append(" connection ended: ").append(java.lang.Throwable.instancehelper_toString(ex)).toString());
				}
			}
			provider.sessionEnded(owner);
		}
	}
}
