using com.calranex.cti.client;
using com.calranex.jtapi.extensions;
using javax.telephony;
using javax.telephony.events;

namespace com.calranex.jtapi
{
	/// <summary>
	/// The JTAPI provider of one CTI Manager login. It opens a CTI provider, is in service while
	/// that is, and gives the devices of the login out as terminals and their lines as addresses.
	/// Its observers and those of its terminals hear their events on the provider's observer thread.
	/// </summary>
	public sealed class ProviderImpl : java.lang.Object, CalranexProvider, ICCNProviderEvents
	{
		private readonly com.calranex.cti.client.implementation.Provider ctiProvider;
		private readonly JTAPIProperties properties;
		private readonly ObserverThread observerThread;
		private readonly java.util.ArrayList observers = new java.util.ArrayList();
		private readonly java.util.HashMap terminals = new java.util.HashMap();
		private readonly java.util.HashMap addresses = new java.util.HashMap();
		private readonly java.util.HashMap extraAddresses = new java.util.HashMap();
		private readonly CallFactory callFactory;
		private readonly ConferenceChainManager conferenceChainManager;
		private readonly TransferFactory transferFactory;
		private readonly com.calranex.cti.util.CTITraceModule traceModule;
		private readonly com.calranex.services.tracing.ConditionalTrace jtapiDebug;
		private readonly com.calranex.services.tracing.ConditionalTrace jtapiImplDebug;
		private int state = Provider.__Fields.OUT_OF_SERVICE;

		/// <summary>
		/// Opens the CTI provider on the servers (";"-separated, tried in turn) with the login and
		/// password; returns once it is open, or throws why it could not open.
		/// </summary>
		internal ProviderImpl(string serverName, string login, string password)
		{
			com.calranex.cti.util.CTITraceModule settings = new com.calranex.cti.util.CTITraceModule();
			properties = settings.getCtiClientProperties();
			// The CTI provider keeps the process's one trace module; the JTAPI traces go through it too.
			ctiProvider = new com.calranex.cti.client.implementation.Provider(settings);
			traceModule = ctiProvider.getTraceModule();
			bool debug = properties.getTraceValue("DEBUG");
			jtapiDebug = traceModule.getTraceManager().getConditionalTrace("JTAPI", com.calranex.services.tracing.Trace.__Fields.DEBUGGING);
			jtapiImplDebug = traceModule.getTraceManager().getConditionalTrace("JTAPIIMPL", com.calranex.services.tracing.Trace.__Fields.DEBUGGING);
			if (debug && properties.getDebuggingValue("JTAPI_DEBUGGING"))
			{
				jtapiDebug.enable();
			}
			if (debug && properties.getDebuggingValue("JTAPIIMPL_DEBUGGING"))
			{
				jtapiImplDebug.enable();
			}
			callFactory = new CallFactory(this);
			conferenceChainManager = new ConferenceChainManager(this);
			transferFactory = new TransferFactory(this);
			ctiProvider.setServerName(serverName);
			ctiProvider.setLogin(login);
			ctiProvider.setPassword(password);
			string[] instances = properties.getSecurityInstanceIDs(login);
			if (instances.Length > 0)
			{
				// The login's first security instance in jtapi.ini: TLS, its certificate store and CAPF server.
				ctiProvider.setSecurityOptions("true".Equals(properties.getSecurityPropertyForInstance(login, instances[0], JTAPIProperties.SECURITY_TLS_ENABLED)));
				ctiProvider.setInstanceID(instances[0]);
				ctiProvider.setCertificatePath(properties.getSecurityPropertyForInstance(login, instances[0], JTAPIProperties.SECURITY_CERTIFICATE_PATH));
				ctiProvider.setCertStorePassphrase(properties.getSecurityPropertyForInstance(login, instances[0], JTAPIProperties.SECURITY_CERT_STORE_PASSPHRASE));
				ctiProvider.setCAPFServer(properties.getSecurityPropertyForInstance(login, instances[0], JTAPIProperties.SECURITY_CAPF_SERVER));
				ctiProvider.setTFTPServer(properties.getSecurityPropertyForInstance(login, instances[0], JTAPIProperties.SECURITY_TFTP_SERVER));
				ctiProvider.setFIPSCompliant("true".Equals(properties.getSecurityPropertyForInstance(login, instances[0], JTAPIProperties.SECURITY_FIPS)));
			}
			observerThread = new ObserverThread(new java.lang.StringBuffer().append("ObserverThread(").append(ctiProvider).append(")").toString());
			observerThread.start();
			try
			{
				ctiProvider.Open(this);
				// A login that may monitor park numbers hears their park status.
				if (ctiProvider.canMonitorParkDNs())
				{
					ctiProvider.OpenParkDns(new ParkDnObserverImpl(this));
				}
			}
			catch (global::System.Exception)
			{
				observerThread.close();
				throw;
			}
		}

		public int getState()
		{
			return state;
		}

		public void addObserver(ProviderObserver observer)
		{
			lock (observers)
			{
				if (!observers.contains(observer))
				{
					observers.add(observer);
				}
			}
		}

		public void removeObserver(ProviderObserver observer)
		{
			lock (observers)
			{
				observers.remove(observer);
			}
		}

		/// <summary>The terminal of a device of the login; any other name throws InvalidArgumentException.</summary>
		public Terminal getTerminal(string name)
		{
			lock (terminals)
			{
				TerminalImpl terminal = (TerminalImpl)terminals.get(name);
				if (terminal == null)
				{
					java.util.Enumeration devices = ctiProvider.EnumerateDevices();
					while (devices.hasMoreElements())
					{
						ICCNDevice device = (ICCNDevice)devices.nextElement();
						if (java.lang.String.instancehelper_equals(device.getName(), name))
						{
							terminal = new TerminalImpl(this, device);
							terminals.put(name, terminal);
						}
					}
				}
				if (terminal == null)
				{
					throw new InvalidArgumentExceptionImpl(new java.lang.StringBuffer().append("Terminal ").append(name).append(" is not in the provider's domain").toString());
				}
				return terminal;
			}
		}

		/// <summary>
		/// The terminal of the named device: a known one, or else the device the CTI Manager gives a
		/// login that can control any device; any other name throws InvalidArgumentException.
		/// </summary>
		public CalranexTerminal createTerminal(string name)
		{
			lock (terminals)
			{
				TerminalImpl terminal = (TerminalImpl)terminals.get(name);
				if (terminal == null)
				{
					ICCNDevice device = ctiProvider.fetchDevice(name);
					if (device == null)
					{
						throw new InvalidArgumentExceptionImpl(new java.lang.StringBuffer().append("Terminal ").append(name).append(" could not be created").toString());
					}
					terminal = new TerminalImpl(this, device);
					terminals.put(name, terminal);
				}
				return terminal;
			}
		}

		public ProviderCapabilities getCapabilities()
		{
			return new ProviderCapabilitiesImpl(ctiProvider.canControlAnyDevice());
		}

		/// <summary>The address of a line of the login's devices; any other number throws InvalidArgumentException.</summary>
		public Address getAddress(string number)
		{
			lock (addresses)
			{
				AddressImpl address = I(number, null);
				if (address == null)
				{
					throw new InvalidArgumentExceptionImpl(new java.lang.StringBuffer().append("Address ").append(number).append(" is not in the provider's domain").toString());
				}
				return address;
			}
		}

		/// <summary>A new idle call; it takes its global call id when the CTI Manager gives one.</summary>
		public Call createCall()
		{
			return new CallImpl(this, null);
		}

		/// <summary>The address of the line: one per line of the provider's devices.</summary>
		internal IntraProviderAddress getAddress(ICCNLine line)
		{
			lock (addresses)
			{
				string key = new java.lang.StringBuffer().append(line.getName()).append(':').append(line.getPartition()).toString();
				IntraProviderAddress address = (IntraProviderAddress)addresses.get(key);
				if (address == null)
				{
					address = new IntraProviderAddress(this, line);
					addresses.put(key, address);
				}
				return address;
			}
		}

		/// <summary>The address of the provider's line with the number in the partition (any partition for null), or null.</summary>
		internal IntraProviderAddress I(string number, string partition)
		{
			java.util.Enumeration lines = ctiProvider.EnumerateLines();
			while (lines.hasMoreElements())
			{
				ICCNLine line = (ICCNLine)lines.nextElement();
				if (java.lang.String.instancehelper_equals(line.getName(), number) && (partition == null || CallManager.getCallPtyInfoChg(line.getPartition(), partition)))
				{
					return getAddress(line);
				}
			}
			return null;
		}

		/// <summary>The address of a number in a partition: the provider's line, or else a party outside it of the type.</summary>
		internal AddressImpl Z(string number, string partition, int type)
		{
			AddressImpl address = I(number, partition);
			return address != null ? address : C(number, partition, type);
		}

		/// <summary>The address of a hunt pilot.</summary>
		internal AddressImpl Z(string number, string partition)
		{
			return C(number, partition, 6);
		}

		/// <summary>The address of a party outside the provider, one per number and partition.</summary>
		internal AddressImpl C(string number, string partition, int type)
		{
			lock (extraAddresses)
			{
				string key = new java.lang.StringBuffer().append(number).append(':').append(partition == null ? "" : partition).toString();
				AddressImpl address = (AddressImpl)extraAddresses.get(key);
				if (address == null)
				{
					address = new ExtraProviderAddress(number, partition, type);
					extraAddresses.put(key, address);
				}
				return address;
			}
		}

		/// <summary>The terminal of the device, if the provider has made it; else null.</summary>
		internal TerminalImpl Z(string deviceName)
		{
			lock (terminals)
			{
				return deviceName == null ? null : (TerminalImpl)terminals.get(deviceName);
			}
		}

		/// <summary>The conference chains of the provider's calls.</summary>
		internal ConferenceChainManager J()
		{
			return conferenceChainManager;
		}

		/// <summary>The provider's transfer and conference transactions.</summary>
		internal TransferFactory getTransferFactory()
		{
			return transferFactory;
		}

		internal CallFactory Z()
		{
			return callFactory;
		}

		/// <summary>The CTI provider under this one.</summary>
		internal object S()
		{
			return ctiProvider;
		}

		internal bool getIgnoreFwdDestination()
		{
			return properties.getIgnoreFwdDestination();
		}

		internal bool jtapiDebugTraceEnabled()
		{
			return jtapiDebug.isEnabled();
		}

		internal void jtapiDebugTrace(string message)
		{
			jtapiDebug.println(message);
		}

		internal bool jtapiImplDebugTraceEnabled()
		{
			return jtapiImplDebug.isEnabled();
		}

		internal void jtapiImplDebugTrace(string message)
		{
			jtapiImplDebug.println(message);
		}

		internal bool ctiDebugTraceEnabled()
		{
			return traceModule.ctiDebugTraceEnabled();
		}

		internal void ctiDebugTrace(string message)
		{
			traceModule.ctiDebugTrace(message);
		}

		internal void errorTrace(string message)
		{
			traceModule.errorTrace(message);
		}

		/// <summary>Closes the CTI provider and stops the observer thread; a second call does nothing.</summary>
		public void shutdown()
		{
			lock (this)
			{
				if (state == Provider.__Fields.SHUTDOWN)
				{
					return;
				}
				state = Provider.__Fields.SHUTDOWN;
			}
			try
			{
				ctiProvider.Close();
			}
			finally
			{
				observerThread.close();
			}
		}

		public JTAPIProperties getJTAPIProperties()
		{
			return properties;
		}

		/// <summary>Queues the events for the observer on the observer thread.</summary>
		internal void deliver(TerminalObserver observer, TermEv[] events)
		{
			observerThread.deliver(observer, events);
		}

		internal void deliver(CallObserver observer, CallEv[] events)
		{
			observerThread.deliver(observer, events);
		}

		internal void deliver(AddressObserver observer, AddrEv[] events)
		{
			observerThread.deliver(observer, events);
		}

		public bool getDeviceRegisteredEnabled()
		{
			return false;
		}

		public void ProviderInService()
		{
			state = Provider.__Fields.IN_SERVICE;
			deliverToObservers(new ProvInServiceEvImpl());
		}

		/// <summary>Queues the event for each of the provider's observers on the observer thread.</summary>
		internal void deliverToObservers(ProvEv ev)
		{
			lock (observers)
			{
				java.util.Iterator iterator = observers.iterator();
				while (iterator.hasNext())
				{
					observerThread.deliver((ProviderObserver)iterator.next(), new ProvEv[] { ev });
				}
			}
		}

		public void ProviderOutOfService(int reason)
		{
			state = Provider.__Fields.OUT_OF_SERVICE;
		}

		public void ProviderCapabilityChanged(ProviderCapability capability)
		{
		}

		public void DeviceRestricted(ICCNDevice device, int reason)
		{
		}

		public void LineRestricted(ICCNDevice device, ICCNLine line, int reason)
		{
		}

		public void DeviceActivated(ICCNDevice device)
		{
		}

		public void LineActivated(ICCNDevice device, ICCNLine line)
		{
		}

		public void FeatureActivated(int featureID, string deviceName, string dialedDigits, string calledParty, string callingParty, string lastRedirectingParty, string originalCalledPartition, string calledPartition, string callingPartition, string lastRedirectingPartition, string reserved, string globalizedCallingParty)
		{
		}

		public void ProviderDeviceConfigurationChanged_V2(ICCNDevice device, CCNRemoteDestinationInfo[] remoteDestinations)
		{
		}

		public override string toString()
		{
			return ctiProvider.toString();
		}
	}
}
