/*
 * Keeps the client's settings in memory as strings, one slot for each entry of DEFAULTS, and reads
 * and writes them as name=value text. The constructor fills every slot with its default. load then
 * overwrites the slots that jtapi.ini names and gathers Security.N.FIELD lines into a separate
 * list of security instances. The typed getters parse on every call, so a bad value falls back to
 * 0, false or a clamped bound when it is read, not when it is loaded. save writes the slots in
 * DEFAULTS order and then the security instances, in the form load reads back.
 */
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

		/// <summary>
		/// Each entry pairs a setting's name with its default. The entry's position is also the
		/// index of the setting's current value in values, and the order in which settings are
		/// saved. Names are matched regardless of case. A name not listed here is neither stored
		/// nor readable.
		/// </summary>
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

		/// <summary>
		/// Holds the current value of each setting, index for index with DEFAULTS. Its length is
		/// fixed at construction.
		/// </summary>
		private readonly string[] values;

		public JTAPIProperties()
		{
			values = new string[DEFAULTS.Length];
			// Copies every default, so each setting reads as its default until load or a setter
			// replaces it.
			for (int i = 0; i < DEFAULTS.Length; i++)
			{
				values[i] = DEFAULTS[i][1];
			}
		}

		public virtual bool getUseJavaConsoleTrace() { return getBoolean("UseJavaConsoleTrace"); }
		public virtual bool getUseFileTrace() { return getBoolean("UseFileTrace"); }
		/// <summary>
		/// Read without clamping: the default reads as 1048576, and a malformed value reads as 0.
		/// </summary>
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
			// Example: with Traces set to "WARNING; DEBUG", the items are "WARNING" and " DEBUG".
			// Trimming makes the second item match "debug", because the compare also ignores case.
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
			// TryParse leaves 0 in value whenever it fails. That includes digits beyond int's
			// range, such as "3000000000".
			return int.TryParse(getValue(name), out value) ? value : 0;
		}

		private bool getBoolean(string name)
		{
			// Only "true", in any case, counts as on. "yes", "1" and an empty value all read as
			// false.
			return string.Equals(getValue(name), "true", global::System.StringComparison.OrdinalIgnoreCase);
		}

		private void setBoolean(string name, bool on)
		{
			setValue(name, on ? "true" : "false");
		}

		/// <summary>Reads jtapi.ini from the working directory when it exists; unknown names are ignored.</summary>
		public virtual void load()
		{
			// Without the file nothing changes, so the settings keep their defaults or whatever
			// was set before the call.
			if (!global::System.IO.File.Exists(FILE_NAME))
			{
				return;
			}
			// Each line is handled on its own, and a later line for the same name overwrites an
			// earlier one. Current values and instances are not reset first, so calling load twice
			// merges both reads.
			foreach (string line in global::System.IO.File.ReadAllLines(FILE_NAME))
			{
				int eq = line.IndexOf('=');
				// Skips lines without '=', lines whose '=' is the first character, and lines that
				// start with '#'. Only the first '=' splits the line, so "a=b=c" sets a to "b=c".
				if (eq > 0 && !line.StartsWith("#"))
				{
					string name = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
					// Both calls see every line, and each line lands in at most one of them.
					// setValue ignores names outside DEFAULTS, such as Security.* keys.
					// loadSecurity ignores keys that do not have the Security.N.FIELD form, and no
					// DEFAULTS name contains a dot.
					setValue(name, value);
					loadSecurity(name.Split('.'), value);
				}
			}
		}

		/// <summary>Writes every setting as a name=value line.</summary>
		public virtual void save(PrintStream ps)
		{
			foreach (string line in lines())
			{
				// Each setting goes out as its own line, and the flush pushes the buffered text on
				// before returning.
				ps.println(line);
			}
			ps.flush();
		}

		/// <summary>Writes every setting to the file at path, in the form load reads.</summary>
		public virtual void save(string path)
		{
			// WriteAllLines creates the file at path or replaces whatever it held.
			global::System.IO.File.WriteAllLines(path, lines());
		}

		/// <summary>The settings as name=value lines, then each security instance's fields as
		/// Security.N.FIELD=value lines.</summary>
		private global::System.Collections.Generic.List<string> lines()
		{
			global::System.Collections.Generic.List<string> lines = new global::System.Collections.Generic.List<string>();
			for (int i = 0; i < DEFAULTS.Length; i++)
			{
				// Example: while Traces still has its default, this writes
				// "Traces=WARNING;INFORMATIONAL;DEBUG".
				lines.Add(DEFAULTS[i][0] + "=" + values[i]);
			}
			// An instance's N is simply its position in security. Removing an instance therefore
			// renumbers every instance after it on the next save.
			for (int n = 0; n < security.Count; n++)
			{
				for (int f = 0; f < SECURITY_FIELDS.Length; f++)
				{
					// A field that was never set concatenates as an empty string and is written as
					// "FIELD=". Such a field is one left null by a partial Security block. When
					// load reads the line back, it gets an empty string, not null.
					lines.Add("Security." + n + "." + SECURITY_FIELDS[f] + "=" + security[n][f]);
				}
			}
			return lines;
		}

		protected internal virtual string getValue(string name)
		{
			// name must be one of the DEFAULTS names. For any other name, indexOf gives -1 and the
			// array access throws IndexOutOfRangeException.
			return values[indexOf(name)];
		}

		protected internal virtual void setValue(string name, string value)
		{
			int i = indexOf(name);
			// Unknown names are dropped without error. load relies on this when it passes every
			// line here.
			if (i >= 0)
			{
				values[i] = value;
			}
		}

		public virtual bool getPeriodicWakeupEnabled() { return getBoolean("PeriodicWakeupEnabled"); }
		public virtual int getPeriodicWakeupInterval() { return getClamped("PeriodicWakeupInterval", 10, 3600); }
		public virtual bool getQueueStatsEnabled() { return getBoolean("QueueStatsEnabled"); }
		public virtual int getQueueSizeThreshold() { return getClamped("QueueSizeThreshold", 1, 1000); }
		public virtual int getCtiRequestTimeout() { return getClamped("CtiRequestTimeout", 5, 300); }
		/// <summary>
		/// Read without clamping, so an empty or malformed value reads as 0.
		/// </summary>
		public virtual int getCallRedirectResponseTimeout() { return getInt("CallRedirectResponseTimeout"); }
		public virtual int getProviderOpenRequestTimeout() { return getClamped("ProviderOpenRequestTimeout", 5, 300); }
		public virtual int getProviderOpenRetryAttempts() { return getInt("ProviderOpenRetryAttempts"); }
		public virtual int getProviderRetryInterval() { return getClamped("ProviderRetryInterval", 5, 3600); }
		public virtual int getDesiredServerHeartbeatInterval() { return getClamped("DesiredServerHeartbeatInterval", 30, 300); }
		public virtual int getJavaSocketConnectTimeout() { return getInt("JavaSocketConnectTimeout"); }
		/// <summary>
		/// The default is empty, so this reads as 0 unless the file or a caller sets a number.
		/// </summary>
		public virtual int getCMAssignedApplicationID() { return getInt("CMAssignedApplicationID"); }
		public virtual int getApplicationPriority() { return getInt("ApplicationPriority"); }
		public virtual bool getHuntListEnabled() { return getBoolean("HuntListEnabled"); }
		public virtual bool getProcessOfferingAfterNewcallevent() { return getBoolean("ProcessOfferingAfterNewcallevent"); }
		public virtual bool getIgnoreFwdDestination() { return getBoolean("IgnoreFwdDestination"); }
		public virtual string getLinkDownAlarmMnemonic() { return getValue("LinkDownAlarmMnemonic"); }
		public virtual string getLinkUpAlarmMnemonic() { return getValue("LinkUpAlarmMnemonic"); }
		public virtual string getQueueSizeAlarmMnemonic() { return getValue("QueueSizeAlarmMnemonic"); }
		public virtual string getAlarmParamName() { return getValue("AlarmParamName"); }

		/// <summary>The CTI Manager addresses listed in CTIManagers.</summary>
		public virtual string[] getServices() { return getValue("CTIManagers").Split(new char[] { ';' }, global::System.StringSplitOptions.RemoveEmptyEntries); }

		/// <summary>Lists the non-empty addresses in CTIManagers.</summary>
		public virtual void setServices(string[] services)
		{
			// Example: { "a", "", null, "b" } is stored as "a;b". services itself must not be
			// null, because Array.FindAll throws ArgumentNullException for a null array.
			setValue("CTIManagers", string.Join(";", global::System.Array.FindAll(services, s => !string.IsNullOrEmpty(s))));
		}

		/// <summary>The trace levels that Traces may list.</summary>
		public virtual string[] getTraceNames() { return DEFAULTS[indexOf("Traces")][1].Split(';'); }

		/// <summary>The debugging names that Debugging may list.</summary>
		public virtual string[] getDebuggingNames() { return DEFAULTS[indexOf("Debugging")][1].Split(';'); }

		public virtual void setTraceValue(string name, bool on) { setListed("Traces", name, on); }
		public virtual void setDebuggingValue(string name, bool on) { setListed("Debugging", name, on); }

		/// <summary>Adds name to, or takes it out of, the ;-separated list of the setting.</summary>
		private void setListed(string setting, string name, bool on)
		{
			// RemoveEmptyEntries drops blanks, so an empty setting starts as an empty list, not as
			// a list with one empty item.
			global::System.Collections.Generic.List<string> items = new global::System.Collections.Generic.List<string>(getValue(setting).Split(new char[] { ';' }, global::System.StringSplitOptions.RemoveEmptyEntries));
			// Removing every match first, trimmed and ignoring case, keeps a name listed at most
			// once. Example: Traces "WARNING;DEBUG" followed by setTraceValue("warning", true)
			// becomes "DEBUG;warning", with the name moved to the end in the caller's case.
			items.RemoveAll(item => string.Equals(item.Trim(), name, global::System.StringComparison.OrdinalIgnoreCase));
			if (on)
			{
				items.Add(name);
			}
			setValue(setting, string.Join(";", items));
		}

		public virtual void setUseJavaConsoleTrace(bool on) { setBoolean("UseJavaConsoleTrace", on); }
		public virtual void setUseFileTrace(bool on) { setBoolean("UseFileTrace", on); }
		public virtual void setUseSameDir(bool on) { setBoolean("UseSameDir", on); }
		public virtual void setUseSyslog(bool on) { setBoolean("UseSyslog", on); }
		public virtual void setPeriodicWakeupEnabled(bool on) { setBoolean("PeriodicWakeupEnabled", on); }
		public virtual void setQueueStatsEnabled(bool on) { setBoolean("QueueStatsEnabled", on); }
		public virtual void setUseAlarmService(bool on) { setBoolean("UseAlarmService", on); }
		public virtual void setSecurityTraceEnable(bool on) { setBoolean("SecurityTraceEnable", on); }
		/// <summary>
		/// The numeric setters store the number's text without range checks. Where a setting has a
		/// clamping getter, that getter brings the value into range when it is read.
		/// </summary>
		public virtual void setTraceFileSize(int bytes) { setValue("TraceFileSize", bytes.ToString()); }
		public virtual void setNumTraceFiles(int n) { setValue("NumTraceFiles", n.ToString()); }
		public virtual void setJtapiPostConditionTimeout(int s) { setValue("JtapiPostConditionTimeout", s.ToString()); }
		public virtual void setJTAPINotificationPort(int port) { setValue("JTAPINotificationPort", port.ToString()); }
		public virtual void setPeriodicWakeupInterval(int s) { setValue("PeriodicWakeupInterval", s.ToString()); }
		public virtual void setQueueSizeThreshold(int n) { setValue("QueueSizeThreshold", n.ToString()); }
		public virtual void setCtiRequestTimeout(int s) { setValue("CtiRequestTimeout", s.ToString()); }
		public virtual void setProviderOpenRequestTimeout(int s) { setValue("ProviderOpenRequestTimeout", s.ToString()); }
		public virtual void setProviderRetryInterval(int s) { setValue("ProviderRetryInterval", s.ToString()); }
		public virtual void setDesiredServerHeartbeatInterval(int s) { setValue("DesiredServerHeartbeatInterval", s.ToString()); }
		public virtual void setRouteSelectTimeout(int ms) { setValue("RouteSelectTimeout", ms.ToString()); }
		public virtual void setAlarmServicePort(int port) { setValue("AlarmServicePort", port.ToString()); }
		public virtual void setSecurityTracelevel(int level) { setValue("SecurityTraceLevel", level.ToString()); }
		public virtual void setTracePath(string s) { setValue("TracePath", s); }
		public virtual void setTraceDirectory(string s) { setValue("TraceDirectory", s); }
		public virtual void setFileNameBase(string s) { setValue("FileNameBase", s); }
		public virtual void setFileNameExtension(string s) { setValue("FileNameExtension", s); }
		public virtual void setSyslogCollector(string s) { setValue("SyslogCollector", s); }
		/// <summary>
		/// Takes the port as a string and stores it as given. getSyslogCollectorUDPPort parses it
		/// and reads a malformed value as 0.
		/// </summary>
		public virtual void setSyslogCollectorUDPPort(string s) { setValue("SyslogCollectorUDPPort", s); }
		public virtual void setUseProgressAsDisconnectedCauses(string s) { setValue("UseProgressAsDisconnectedCauses", s); }
		public virtual void setLanguageTFTPServerIP(string s) { setValue("LanguageTFTPServerIP", s); }
		public virtual void setAlarmServiceHostname(string s) { setValue("AlarmServiceHostname", s); }

		public virtual bool getUseAlarmService() { return getBoolean("UseAlarmService"); }
		public virtual bool getSecurityTraceEnable() { return getBoolean("SecurityTraceEnable"); }
		public virtual int getSecurityTracelevel() { return getInt("SecurityTraceLevel"); }
		public virtual int getJtapiPostConditionTimeout() { return getInt("JtapiPostConditionTimeout"); }
		public virtual int getJTAPINotificationPort() { return getInt("JTAPINotificationPort"); }
		public virtual string getUseProgressAsDisconnectedCauses() { return getValue("UseProgressAsDisconnectedCauses"); }
		public virtual string getLanguageTFTPServerIP() { return getValue("LanguageTFTPServerIP"); }

		/// <summary>The alarm service host, or null when none is set.</summary>
		public virtual string getAlarmServiceHostname()
		{
			// Trim makes a value of only spaces count as unset, and a set value comes back without
			// surrounding spaces.
			string host = getValue("AlarmServiceHostname").Trim();
			return host.Length == 0 ? null : host;
		}

		/// <summary>The setting as a number, brought into min..max: a value past a bound reads as that bound.</summary>
		private int getClamped(string name, int min, int max)
		{
			// Example: DesiredServerHeartbeatInterval stored as 20 reads as 30, and stored as 900
			// reads as 300. A malformed value reads as 0 through getInt, and so as min.
			return global::System.Math.Min(max, global::System.Math.Max(min, getInt(name)));
		}

		// Validating getters (as also getPeriodicWakeupInterval 10..3600 s, getQueueSizeThreshold 1..1000,
		// getCtiRequestTimeout and getProviderOpenRequestTimeout 5..300 s, getProviderRetryInterval 5..3600 s,
		// getDesiredServerHeartbeatInterval 30..300 s): a stored value out of range reads as the nearest bound.
		public virtual int getRouteSelectTimeout() { return getClamped("RouteSelectTimeout", 100, 60000); }
		/// <summary>
		/// A value that does not parse reads as 0 and so as port 1. A stored 70000 reads as 65535.
		/// </summary>
		public virtual int getAlarmServicePort() { return getClamped("AlarmServicePort", 1, 65535); }

		/// <summary>Names of a security instance's fields, in the order setSecurityPropertyForInstance takes them.</summary>
		public const string SECURITY_USER = "UserName", SECURITY_INSTANCE_ID = "InstanceID", SECURITY_AUTHORIZATION_CODE = "AuthorizationCode",
			SECURITY_CAPF_SERVER = "CAPFServer", SECURITY_CAPF_PORT = "CAPFServerPort", SECURITY_CERTIFICATE_PATH = "CertificatePath",
			SECURITY_TFTP_SERVER = "TFTPServer", SECURITY_CERT_STORE_PASSPHRASE = "CertStorePassphrase", SECURITY_TLS_ENABLED = "TLSEnabled",
			SECURITY_TFTP_PORT = "TFTPServerPort", SECURITY_FIPS = "FIPSCompliant";

		/// <summary>
		/// This order fixes each field's index in an instance's array and the order in which lines
		/// writes them. Index 0 is the user and index 1 the instance ID, which findSecurityInstance
		/// and getSecurityInstanceIDs read by position.
		/// </summary>
		private static readonly string[] SECURITY_FIELDS = new string[] { SECURITY_USER, SECURITY_INSTANCE_ID, SECURITY_AUTHORIZATION_CODE,
			SECURITY_CAPF_SERVER, SECURITY_CAPF_PORT, SECURITY_CERTIFICATE_PATH, SECURITY_TFTP_SERVER, SECURITY_CERT_STORE_PASSPHRASE,
			SECURITY_TLS_ENABLED, SECURITY_TFTP_PORT, SECURITY_FIPS };

		/// <summary>The security instances, each its field values in SECURITY_FIELDS order.</summary>
		private readonly global::System.Collections.Generic.List<string[]> security = new global::System.Collections.Generic.List<string[]>();

		/// <summary>Takes a Security.N.FIELD=value line into instance N.</summary>
		private void loadSecurity(string[] key, string value)
		{
			// Only a key with exactly three dot-separated parts gets a field index. Its first part
			// must be "Security" and its third a SECURITY_FIELDS name, both compared
			// case-sensitively; any other key gives -1. Example: "Security.1.TFTPServer" gives f =
			// 6 and, below, n = 1.
			int n, f = key.Length == 3 && key[0] == "Security" ? global::System.Array.IndexOf(SECURITY_FIELDS, key[2]) : -1;
			// Also rejects an N that is not a whole number or is negative.
			if (f < 0 || !int.TryParse(key[1], out n) || n < 0)
			{
				return;
			}
			// Grows the list with empty instances until index n exists. For example, a
			// "Security.2.*" key on an empty list adds three instances, and their unset fields
			// stay null.
			while (security.Count <= n)
			{
				security.Add(new string[SECURITY_FIELDS.Length]);
			}
			security[n][f] = value;
		}

		private int findSecurityInstance(string user, string instanceID)
		{
			// Returns the first instance whose user and instance ID both match exactly, compared
			// ordinally, or -1 if none does.
			return security.FindIndex(fields => fields[0] == user && fields[1] == instanceID);
		}

		/// <summary>Sets the security instance of user and instanceID, adding it when there is none; without a
		/// user or an instance ID there is no instance to set.</summary>
		public virtual void setSecurityPropertyForInstance(string user, string instanceID, string authorizationCode, string capfServer, string capfPort,
			string certificatePath, string tftpServer, string certStorePassphrase, bool tlsEnabled, string tftpPort, bool fipsCompliant)
		{
			// A null or empty user or instance ID leaves the instances unchanged.
			if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(instanceID))
			{
				return;
			}
			// Booleans are stored as "true" or "false" text, the form lines writes and load reads
			// back.
			string[] fields = new string[] { user, instanceID, authorizationCode, capfServer, capfPort, certificatePath, tftpServer, certStorePassphrase,
				tlsEnabled ? "true" : "false", tftpPort, fipsCompliant ? "true" : "false" };
			int i = findSecurityInstance(user, instanceID);
			if (i < 0)
			{
				security.Add(fields);
			}
			else
			{
				// An existing instance is replaced whole and keeps its position, and so its N. A
				// new instance goes to the end.
				security[i] = fields;
			}
		}

		/// <summary>Removes the security instance of user and instanceID (its certificate path and pass phrase
		/// are those the frame shows; the instance is found by user and instance ID).</summary>
		public virtual void deleteSecurityPropertyForInstance(string user, string instanceID, string certificatePath, string certStorePassphrase)
		{
			// With no match nothing changes. A removal moves every later instance down one place.
			int i = findSecurityInstance(user, instanceID);
			if (i >= 0)
			{
				security.RemoveAt(i);
			}
		}

		/// <summary>The instance IDs of user's security instances, in file order.</summary>
		public virtual string[] getSecurityInstanceIDs(string user)
		{
			// An instance with a null user, such as one load left partly filled, never matches a
			// non-null user.
			return security.FindAll(fields => fields[0] == user).ConvertAll(fields => fields[1]).ToArray();
		}

		/// <summary>One field (a SECURITY_* name) of the security instance of user and instanceID, or null when
		/// there is no such instance.</summary>
		public virtual string getSecurityPropertyForInstance(string user, string instanceID, string field)
		{
			int i = findSecurityInstance(user, instanceID);
			// field must be one of the SECURITY_* names; otherwise IndexOf gives -1 and the array
			// access throws. A field that was never set reads as null.
			return i < 0 ? null : security[i][global::System.Array.IndexOf(SECURITY_FIELDS, field)];
		}

		private static int indexOf(string name)
		{
			// Every get and set passes through this scan, which ignores case and returns the first
			// match. A result of -1 means the name is not a setting.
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
