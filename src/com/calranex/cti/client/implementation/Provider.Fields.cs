namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// The fields of Provider, declared once for its partial files under the names of
	/// Provider.cs and Provider.OpenSteps.cs; Provider.Settings.cs refers to them by these names too.
	/// </summary>
	public partial class Provider
	{
		// Trace module, one for all the providers of the process (the constructor adopts the first
		// it is given), and the name Provider.Settings.cs uses for it.
		private static com.calranex.cti.util.CTITraceModule traceModule;

		internal com.calranex.cti.util.CTITraceModule zz
		{
			get { return traceModule; }
			set { traceModule = value; }
		}

		internal com.calranex.cti.util.CTITraceModule zg
		{
			get { return zz; }
			set { zz = value; }
		}

		// The application's listener, and the observer of the park lines.
		internal ICCNProviderEvents ze;
		internal ICCNLineEvents zh;

		// Session: its token, request numbers, servers, socket, streams and threads.
		internal com.calranex.cti.util.Token yn;
		internal com.calranex.cti.util.SequenceFactory zp;
		internal string yc;
		internal string[] yq;
		internal string ys;
		internal int deviceInfoDynamic;
		internal bool deviceInfoStatic;
		internal java.net.Socket socket;
		internal ReceiveThread receiveThread;
		internal com.calranex.cti.protocol.MessageOutputStream outputStream;
		internal ResponseTable zc;
		internal EventThread eventThread;
		internal ClientHeartbeatThread clientHeartbeatThread;
		internal ServerHeartbeatWatch serverHeartbeatWatch;
		internal QueueWatchThread queueWatch;
		internal ProviderRetryThread retryThread;
		internal bool yp;
		internal bool zs;
		internal int callingPartyUnicodeDisplayName;
		internal object addHandshakeCompletedListener;
		internal int sessionEndReason = PROVIDERCLOSEREASON.UNEXPECTEDSHUTDOWN;

		// Names: shown by toString, the provider ID and its "P<n>-" prefix.
		internal string ProviderDeviceIPAddressChanged;
		internal string associatedInfoChanged;
		internal string altScript;
		internal string providerID;
		private static com.calranex.cti.util.SequenceFactory providerSequence = new com.calranex.cti.util.SequenceFactory();

		// Login: user, password (kept encrypted, and as sent), application info, SSO ticket and
		// token, authentication type, and the encrypted session key.
		internal string yt;
		internal string devTypeName;
		internal byte[] yu;
		internal string ProviderDeviceMultimediaCapabilityChanged;
		internal string deviceId;
		internal string deviceConfigChangeBitMap;
		internal int deviceInfo;
		internal byte[] deviceAppPolicy;
		internal byte[] deviceConfigChange;

		// Security options: TLS, FIPS, certificate path and passphrase, instance ID, CAPF and TFTP
		// servers, and the two further arguments of the SSO socket factory.
		internal bool callingPartyInfo;
		internal bool check;
		internal string callingPartyDNInfo;
		internal string callingPartyName;
		internal string callingPartyLocale;
		internal string calledPartyUnicodeDisplayName;
		internal string tftpServer;
		internal bool daysUntilPasswordExpiry;
		internal bool currentThread;

		// Settings of the CTI client: timeouts in milliseconds, heartbeats and the retry interval
		// in seconds.
		internal int ProviderDeviceConfigurationChanged;
		internal int ProviderDeviceConfigurationChanged_V2;
		internal int callRedirectResponseTimeout;
		internal int zq;
		internal int ProviderOutOfService;
		internal int ProviderInService;
		internal int calledPartyInfo;
		internal int deviceEMLoginStatusChangeNotify;
		internal int providerRetryInterval;
		internal int providerOpenRetryAttempts;
		internal bool periodicWakeupEnabled;
		internal int periodicWakeupInterval;
		internal bool queueStatsEnabled;
		internal int ProviderAuthenticationInfoEvent;
		internal bool huntListEnabled;
		internal string calledPartyName;
		internal string calledPartyNamePi;
		internal string calledPartyPi;
		internal string queueSizeAlarmMnemonic;

		// What the server said at open: heartbeats, provider id, FIPS, CallManager version.
		internal int ProviderPickupNotificationRegistrationClosedEvent;
		internal int ReOpen;
		internal int bMonitorCallParkDNs;
		internal bool callID;
		internal string calledPartyDNInfo;
		internal bool clear;

		// Open progress: the open-completed event and its condition, the device fetch, the
		// devices that failed and their retry count, events kept for later, first open.
		internal com.calranex.cti.util.Condition openCompleted;
		internal com.calranex.cti.protocol.ProviderOpenCompletedEvent openCompletedEvent;
		internal com.calranex.cti.util.Condition devicesFetched;
		internal com.calranex.cti.protocol.ProviderGetAllDevicesAndLinesCompletedEvent devicesFetchedEvent;
		internal com.calranex.cti.util.Condition singleDeviceFetched;
		internal com.calranex.cti.protocol.ProviderGetSingleDeviceAndLinesCompletedEvent singleDeviceCompleted;
		internal int controlAnyDevice;
		internal bool controlModeBitMap;
		internal com.calranex.cti.util.VectorLight failedDevices;
		internal com.calranex.cti.util.VectorLight gatheredDevices;
		internal com.calranex.cti.util.VectorLight keptEvents;
		internal int ctiDebugTrace;
		internal int ctiDebugTraceEnabled;
		internal bool clientHeartbeat;
		internal bool close;
		internal bool activeIPAddrMode;
		internal bool zr;

		// Rights and capabilities, and their changes.
		internal com.calranex.cti.protocol.ProviderCapabilitiesInfo allowCallMonitoring;
		internal bool allowCallRecording;
		internal bool calledParty;
		internal bool deviceConfigChangeNotify;
		internal bool deviceControlFlagBitMask;
		internal bool deviceConfigInfo_V2;
		internal bool callingPartyNamePi;
		internal bool zw;
		internal int canAppControlDevice;
		internal int changedRights;
		internal int changedCapabilities;

		// Devices, calls, park lines, pickup groups; the open lines by the line id the server
		// gave them (Open creates that table).
		internal DeviceMap deviceMap;
		internal CallMap callMap;
		internal java.util.Hashtable zi;
		internal com.calranex.cti.util.VectorLight zu;
		internal java.util.Hashtable check5;

		// Set by the constructor and Open; nothing in the tree reads them.
		internal int za5;
		internal bool addElement5;
		internal bool zf;
		internal object description;

		// Reply classes, looked up by name once.
		private static java.lang.Class initResponseClass;
		private static java.lang.Class openResponseClass;
		private static java.lang.Class capabilitiesResponseClass;
		private static java.lang.Class allDevicesResponseClass;
		private static java.lang.Class singleDeviceResponseClass;
		private static java.lang.Class monitorDNInfoResponseClass;
		private static java.lang.Class monitorDNFetchResponseClass;
		private static java.lang.Class monitorDNCloseResponseClass;
		private static java.lang.Class pickupRegisterResponseClass;
	}
}
