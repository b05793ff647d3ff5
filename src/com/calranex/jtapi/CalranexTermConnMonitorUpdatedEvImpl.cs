/*
 * Reports a change in how a terminal connection is monitored. It carries the new monitor type and
 * mode alongside the base's terminal connection, cause, meta code and reason. getID returns the
 * constant ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>The monitoring of a terminal connection changed type or mode.</summary>
	public sealed class CalranexTermConnMonitorUpdatedEvImpl : TermConnEvImpl
	{
		public const int ID = 1108;

		private readonly int monitorType;

		private readonly int monitorMode;

		internal CalranexTermConnMonitorUpdatedEvImpl(TerminalConnectionImpl terminalConnection, int cause, int metaCode, int reason, int monitorType, int monitorMode) : base("CalranexTermConnMonitorUpdatedEv", terminalConnection, cause, metaCode, reason)
		{
			this.monitorType = monitorType;
			this.monitorMode = monitorMode;
		}

		public int getMonitorType()
		{
			return monitorType;
		}

		public int getMonitorMode()
		{
			return monitorMode;
		}

		public override int getID()
		{
			return ID;
		}
	}
}
