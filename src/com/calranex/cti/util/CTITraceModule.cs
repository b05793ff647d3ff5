using com.calranex.cti.client;
using com.calranex.services.tracing;

namespace com.calranex.cti.util
{
	/// <summary>
	/// The module that decodes various CTI Java objects and interfaces
	/// into readable strings.
	/// </summary>
	public sealed class CTITraceModule : global::com.calranex.services.tracing.implementation.TraceModuleImpl
	{
		private readonly CtiClientProperties properties;

		private readonly ConditionalTrace error;

		private readonly ConditionalTrace ctiDebug;

		private readonly ConditionalTrace ctiImplDebug;

		private readonly ConditionalTrace miscDebug;

		private readonly ConditionalTrace protocolDebug;

		private readonly ConditionalTrace alarm;

		/// <summary>The error trace, for the code that writes to a Trace directly.</summary>
		public Trace errorOut;

		/// <summary>
		/// Reads the jtapi.ini settings; they apply once setTraceSettings is called with them.
		/// Error traces are always on; the debug traces start off.
		/// </summary>
		public CTITraceModule()
		{
			properties = new CtiClientProperties();
			TraceManager manager = getTraceManager();
			error = manager.getConditionalTrace(null, Trace.__Fields.ERROR);
			error.enable();
			ctiDebug = manager.getConditionalTrace("CTI", Trace.__Fields.DEBUGGING);
			ctiImplDebug = manager.getConditionalTrace("CTIIMPL", Trace.__Fields.DEBUGGING);
			miscDebug = manager.getConditionalTrace("MISC", Trace.__Fields.DEBUGGING);
			protocolDebug = manager.getConditionalTrace("PROTOCOL", Trace.__Fields.DEBUGGING);
			alarm = manager.getConditionalTrace("ALARM", Trace.__Fields.INFORMATIONAL);
			alarm.enable();
			errorOut = error;
		}

		public CtiClientProperties getCtiClientProperties()
		{
			return properties;
		}

		/// <summary>
		/// Replaces the writers by those the settings name (console, log files, syslog), each taking
		/// the errors and the levels listed in Traces (WARNING, INFORMATIONAL, DEBUG), and switches
		/// each debug trace on when DEBUG and its name in Debugging (CTI_DEBUGGING,
		/// CTIIMPL_DEBUGGING, MISC_DEBUGGING) are set.
		/// </summary>
		public void setTraceSettings(CtiClientProperties settings)
		{
			bool debug = settings.getTraceValue("DEBUG");
			int[] levels = new int[7];
			int count = 0;
			for (int level = Trace.__Fields.EMERGENCIES; level <= Trace.__Fields.ERROR; level++)
			{
				levels[count++] = level;
			}
			if (settings.getTraceValue("WARNING"))
			{
				levels[count++] = Trace.__Fields.WARNING;
			}
			if (settings.getTraceValue("INFORMATIONAL"))
			{
				levels[count++] = Trace.__Fields.INFORMATIONAL;
			}
			if (debug)
			{
				levels[count++] = Trace.__Fields.DEBUGGING;
			}
			int[] traceLevels = new int[count];
			global::System.Array.Copy(levels, traceLevels, count);
			TraceWriterManager writers = getTraceWriterManager();
			writers.removeAllTraceWriters();
			if (settings.getUseJavaConsoleTrace())
			{
				writers.addTraceWriter(new ConsoleTraceWriter(traceLevels));
			}
			if (settings.getUseFileTrace())
			{
				writers.addTraceWriter(new LogFileTraceWriter(traceLevels, settings.getTracePath(), settings.getTraceDirectory(), settings.getUseSameDir(), settings.getFileNameBase(), settings.getFileNameExtension(), settings.getNumTraceFiles(), settings.getTraceFileSize()));
			}
			if (settings.getUseSyslog())
			{
				writers.addTraceWriter(new SyslogTraceWriter(settings.getSyslogCollector(), settings.getSyslogCollectorUDPPort(), traceLevels));
			}
			setEnabled(ctiDebug, debug && settings.getDebuggingValue("CTI_DEBUGGING"));
			setEnabled(ctiImplDebug, debug && settings.getDebuggingValue("CTIIMPL_DEBUGGING"));
			setEnabled(miscDebug, debug && settings.getDebuggingValue("MISC_DEBUGGING"));
			setEnabled(protocolDebug, debug && settings.getDebuggingValue("PROTOCOL_DEBUGGING"));
		}

		private static void setEnabled(ConditionalTrace trace, bool enabled)
		{
			if (enabled)
			{
				trace.enable();
			}
			else
			{
				trace.disable();
			}
		}

		public void errorTrace(string message)
		{
			error.println(message);
		}

		public bool ctiDebugTraceEnabled()
		{
			return ctiDebug.isEnabled();
		}

		public void ctiDebugTrace(string message)
		{
			ctiDebug.println(message);
		}

		public bool ctiImplDebugTraceEnabled()
		{
			return ctiImplDebug.isEnabled();
		}

		public void ctiImplDebugTrace(string message)
		{
			ctiImplDebug.println(message);
		}

		public void miscDebugTrace(string message)
		{
			miscDebug.println(message);
		}

		public bool miscDebugTraceEnabled()
		{
			return miscDebug.isEnabled();
		}

		public bool protocolDebugTraceEnabled()
		{
			return protocolDebug.isEnabled();
		}

		public void protocolDebugTrace(string message)
		{
			protocolDebug.println(message);
		}

		/// <summary>An informational alarm: its mnemonic and one named parameter.</summary>
		public void sendInfoAlarm(string mnemonic, string paramName, string paramValue)
		{
			alarm.println(new java.lang.StringBuffer().append(mnemonic).append(": ").append(paramName).append("=").append(paramValue).toString());
		}
	}
}
