namespace com.calranex.jtapi
{
	/// <summary>
	/// The base of the events of a call: the call, and the reason the CTI Manager gave for it.
	/// </summary>
	public abstract class CallEvImpl : EvImpl, javax.telephony.events.CallEv
	{
		private readonly javax.telephony.Call call;

		private readonly int reason;

		internal CallEvImpl(string name, javax.telephony.Call call, int cause, int metaCode, int reason) : base(name, cause, metaCode)
		{
			this.call = call;
			this.reason = reason;
		}

		public static void EnsureLoaded()
		{
		}

		public javax.telephony.Call getCall()
		{
			return call;
		}

		public int getReason()
		{
			return reason;
		}
	}

	/// <summary>The base of the events of a connection.</summary>
	public abstract class ConnEvImpl : CallEvImpl, javax.telephony.events.ConnEv
	{
		private readonly javax.telephony.Connection connection;

		internal ConnEvImpl(string name, javax.telephony.Connection connection, int cause, int metaCode, int reason) : base(name, connection == null ? null : connection.getCall(), cause, metaCode, reason)
		{
			this.connection = connection;
		}

		public javax.telephony.Connection getConnection()
		{
			return connection;
		}
	}

	/// <summary>The base of the events of a terminal connection.</summary>
	public abstract class TermConnEvImpl : CallEvImpl, javax.telephony.events.TermConnEv
	{
		private readonly javax.telephony.TerminalConnection terminalConnection;

		internal TermConnEvImpl(string name, javax.telephony.TerminalConnection terminalConnection, int cause, int metaCode, int reason) : base(name, terminalConnection == null ? null : terminalConnection.getConnection().getCall(), cause, metaCode, reason)
		{
			this.terminalConnection = terminalConnection;
		}

		public javax.telephony.TerminalConnection getTerminalConnection()
		{
			return terminalConnection;
		}
	}
}
