using com.calranex.cti.client;
using com.calranex.jtapi.extensions;
using javax.telephony;

namespace com.calranex.jtapi
{
	/// <summary>
	/// A phone's part in a connection of an observed line: ringing, active, passive (the call is
	/// on a shared line elsewhere) or dropped. It holds the CTI call of the phone's line.
	/// </summary>
	public sealed class TerminalConnectionImpl : java.lang.Object, CalranexTerminalConnection
	{
		/// <summary>A monitoring session's type (C) and mode (B).</summary>
		internal sealed class MonitorInfo : java.lang.Object
		{
			internal int B;

			internal int C;
		}

		private readonly ConnectionImpl connection;

		private readonly TerminalImpl terminal;

		private ICCNCall ccnCall;

		/// <summary>The core state (64-69).</summary>
		internal int dcy = 64;

		private int callControlState = 96;

		private bool barged;

		private object recorderInfo;

		/// <summary>The monitoring sessions this terminal connection is the target (S) or the monitor (ddi) of.</summary>
		internal MonitorInfo S;

		internal MonitorInfo ddi;

		/// <summary>The waiter of an answer request on the terminal connection.</summary>
		internal Semaphore dda;

		internal TerminalConnectionImpl(ConnectionImpl connection, TerminalImpl terminal, ICCNCall ccnCall)
		{
			this.connection = connection;
			this.terminal = terminal;
			this.ccnCall = ccnCall;
			connection.addTerminalConnection(this);
			terminal.addTerminalConnection(this);
		}

		public Terminal getTerminal()
		{
			return terminal;
		}

		public Connection getConnection()
		{
			return connection;
		}

		public int getState()
		{
			return dcy;
		}

		public int getCallControlState()
		{
			return callControlState;
		}

		internal void setCallControlState(int callControlState)
		{
			this.callControlState = callControlState;
		}

		/// <summary>The CTI call of the phone's line.</summary>
		internal ICCNCall I()
		{
			return ccnCall;
		}

		internal void Z(ICCNCall ccnCall)
		{
			this.ccnCall = ccnCall;
		}

		/// <summary>Marks the terminal connection as barged into.</summary>
		internal void I(bool barged)
		{
			this.barged = barged;
		}

		internal void setCalranexRecorderInfo(object recorderInfo)
		{
			this.recorderInfo = recorderInfo;
		}

		/// <summary>Releases the waiter of an answer request.</summary>
		internal void releaseAnswerThread()
		{
			if (dda != null)
			{
				dda.set();
			}
		}

		/// <summary>Takes the terminal connection off its connection and terminal (once dropped).</summary>
		internal void remove()
		{
			connection.removeTerminalConnection(this);
			terminal.removeTerminalConnection(this);
		}

		public override string toString()
		{
			return new java.lang.StringBuffer().append("TerminalConnection:").append(terminal).append("/").append(connection.getAddress()).toString();
		}
	}
}
