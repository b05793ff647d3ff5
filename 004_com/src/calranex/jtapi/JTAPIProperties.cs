using java.io;

namespace com.calranex.jtapi
{
	/// <summary>
	/// The client's settings, kept in jtapi.ini in the working directory as name=value lines.
	/// Every setting has a default, used when the file does not name it.
	/// </summary>
	public class JTAPIProperties : java.lang.Object
	{
		public const string FILE_NAME = "jtapi.ini";

		private static readonly string[][] DEFAULTS = new string[][]
		{
			new string[] { "CTIManagers", "" },
			new string[] { "Traces", "WARNING;INFORMATIONAL;DEBUG" },
			new string[] { "Debugging", "JTAPI_DEBUGGING;JTAPIIMPL_DEBUGGING;CTI_DEBUGGING;CTIIMPL_DEBUGGING;PROTOCOL_DEBUGGING;MISC_DEBUGGING" },
			new string[] { "UseJavaConsoleTrace", "false" },
			new string[] { "UseFileTrace", "false" },
			new string[] { "TraceFileSize", "1048576" },
			new string[] { "NumTraceFiles", "10" },
			new string[] { "UseSameDir", "true" },
			new string[] { "TracePath", "." },
			new string[] { "TraceDirectory", "" },
			new string[] { "FileNameBase", "CalranexJtapi" },
			new string[] { "FileNameExtension", "log" },
			new string[] { "UseSyslog", "false" },
			new string[] { "SyslogCollector", "" },
			new string[] { "SyslogCollectorUDPPort", "514" },
			new string[] { "SecurityTraceEnable", "false" },
			new string[] { "SecurityTraceLevel", "0" },
			new string[] { "JtapiPostConditionTimeout", "15" },
			new string[] { "UseProgressAsDisconnectedCauses", "" },
			new string[] { "PeriodicWakeupEnabled", "false" },
			new string[] { "PeriodicWakeupInterval", "50" },
			new string[] { "QueueStatsEnabled", "false" },
			new string[] { "QueueSizeThreshold", "25" },
			new string[] { "CtiRequestTimeout", "15" },
			new string[] { "CallRedirectResponseTimeout", "15" },
			new string[] { "ProviderOpenRequestTimeout", "10" },
			new string[] { "ProviderOpenRetryAttempts", "3" },
			new string[] { "ProviderRetryInterval", "30" },
			new string[] { "DesiredServerHeartbeatInterval", "30" },
			new string[] { "JavaSocketConnectTimeout", "15" },
			new string[] { "RouteSelectTimeout", "5000" },
			new string[] { "CMAssignedApplicationID", "" },
			new string[] { "ApplicationPriority", "2" },
			new string[] { "HuntListEnabled", "false" },
			new string[] { "ProcessOfferingAfterNewcallevent", "false" },
			new string[] { "IgnoreFwdDestination", "false" },
			new string[] { "UseAlarmService", "false" },
			new string[] { "AlarmServiceHostname", "" },
			new string[] { "AlarmServicePort", "1444" },
			new string[] { "LinkDownAlarmMnemonic", "LinkDown" },
			new string[] { "LinkUpAlarmMnemonic", "LinkUp" },
			new string[] { "QueueSizeAlarmMnemonic", "QueueSize" },
			new string[] { "AlarmParamName", "Param" },
			new string[] { "LanguageTFTPServerIP", "" },
			new string[] { "JTAPINotificationPort", "8000" }
		};

		private readonly string[] values;

		public JTAPIProperties()
		{
			values = new string[DEFAULTS.Length];
			for (int i = 0; i < DEFAULTS.Length; i++)
			{
				values[i] = DEFAULTS[i][1];
			}
		}

		public virtual bool getUseJavaConsoleTrace() { return getBoolean("UseJavaConsoleTrace"); }
		public virtual bool getUseFileTrace() { return getBoolean("UseFileTrace"); }
		public virtual int getTraceFileSize() { return getInt("TraceFileSize"); }
		public virtual int getNumTraceFiles() { return getInt("NumTraceFiles"); }
		public virtual bool getUseSameDir() { return getBoolean("UseSameDir"); }
		public virtual string getTracePath() { return getValue("TracePath"); }
		public virtual string getTraceDirectory() { return getValue("TraceDirectory"); }
		public virtual string getFileNameBase() { return getValue("FileNameBase"); }
		public virtual string getFileNameExtension() { return getValue("FileNameExtension"); }
		public virtual bool getUseSyslog() { return getBoolean("UseSyslog"); }
		public virtual string getSyslogCollector() { return getValue("SyslogCollector"); }
		public virtual int getSyslogCollectorUDPPort() { return getInt("SyslogCollectorUDPPort"); }

		/// <summary>Whether the trace level (WARNING, INFORMATIONAL, DEBUG) is listed in Traces.</summary>
		public virtual bool getTraceValue(string name) { return isListed("Traces", name); }

		/// <summary>Whether the debugging name (CTI_DEBUGGING, ...) is listed in Debugging.</summary>
		public virtual bool getDebuggingValue(string name) { return isListed("Debugging", name); }

		private bool isListed(string setting, string name)
		{
			foreach (string item in getValue(setting).Split(';'))
			{
				if (string.Equals(item.Trim(), name, global::System.StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The setting as a number; an empty or malformed value reads as 0.</summary>
		private int getInt(string name)
		{
			int value;
			return int.TryParse(getValue(name), out value) ? value : 0;
		}

		private bool getBoolean(string name)
		{
			return string.Equals(getValue(name), "true", global::System.StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Reads jtapi.ini from the working directory when it exists; unknown names are ignored.</summary>
		public virtual void load()
		{
			if (!global::System.IO.File.Exists(FILE_NAME))
			{
				return;
			}
			foreach (string line in global::System.IO.File.ReadAllLines(FILE_NAME))
			{
				int eq = line.IndexOf('=');
				if (eq > 0 && !line.StartsWith("#"))
				{
					setValue(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
				}
			}
		}

		/// <summary>Writes every setting as a name=value line.</summary>
		public virtual void save(PrintStream ps)
		{
			for (int i = 0; i < DEFAULTS.Length; i++)
			{
				ps.println(new java.lang.StringBuffer().append(DEFAULTS[i][0]).append("=").append(values[i]).toString());
			}
			ps.flush();
		}

		protected internal virtual string getValue(string name)
		{
			return values[indexOf(name)];
		}

		protected internal virtual void setValue(string name, string value)
		{
			int i = indexOf(name);
			if (i >= 0)
			{
				values[i] = value;
			}
		}

		public virtual bool getPeriodicWakeupEnabled() { return getBoolean("PeriodicWakeupEnabled"); }
		public virtual int getPeriodicWakeupInterval() { return getInt("PeriodicWakeupInterval"); }
		public virtual bool getQueueStatsEnabled() { return getBoolean("QueueStatsEnabled"); }
		public virtual int getQueueSizeThreshold() { return getInt("QueueSizeThreshold"); }
		public virtual int getCtiRequestTimeout() { return getInt("CtiRequestTimeout"); }
		public virtual int getCallRedirectResponseTimeout() { return getInt("CallRedirectResponseTimeout"); }
		public virtual int getProviderOpenRequestTimeout() { return getInt("ProviderOpenRequestTimeout"); }
		public virtual int getProviderOpenRetryAttempts() { return getInt("ProviderOpenRetryAttempts"); }
		public virtual int getProviderRetryInterval() { return getInt("ProviderRetryInterval"); }
		public virtual int getDesiredServerHeartbeatInterval() { return getInt("DesiredServerHeartbeatInterval"); }
		public virtual int getJavaSocketConnectTimeout() { return getInt("JavaSocketConnectTimeout"); }
		public virtual int getCMAssignedApplicationID() { return getInt("CMAssignedApplicationID"); }
		public virtual int getApplicationPriority() { return getInt("ApplicationPriority"); }
		public virtual bool getHuntListEnabled() { return getBoolean("HuntListEnabled"); }
		public virtual bool getProcessOfferingAfterNewcallevent() { return getBoolean("ProcessOfferingAfterNewcallevent"); }
		public virtual bool getIgnoreFwdDestination() { return getBoolean("IgnoreFwdDestination"); }
		public virtual string getLinkDownAlarmMnemonic() { return getValue("LinkDownAlarmMnemonic"); }
		public virtual string getLinkUpAlarmMnemonic() { return getValue("LinkUpAlarmMnemonic"); }
		public virtual string getQueueSizeAlarmMnemonic() { return getValue("QueueSizeAlarmMnemonic"); }
		public virtual string getAlarmParamName() { return getValue("AlarmParamName"); }

		private static int indexOf(string name)
		{
			for (int i = 0; i < DEFAULTS.Length; i++)
			{
				if (string.Equals(DEFAULTS[i][0], name, global::System.StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
