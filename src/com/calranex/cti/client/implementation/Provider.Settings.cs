/*
 * Handles part of the Provider's work: opening a connection by trying the servers in yq, routing
 * incoming protocol messages, keeping connection and security settings, and turning server events
 * about device restriction, feature activation and remote destination changes into callbacks on
 * ze. The constructor reads timeouts, alarm and retry settings from the client properties returned
 * by zg. setServerName builds yq and setLogin builds the id that Open copies into providerID, so
 * both must run before Open to take effect there. Open stores the callback object in ze and
 * creates the callMap and deviceMap that the event handlers and getCall read. Incoming Responses
 * go to zc, Events to eventThread, and every message counts toward serverHeartbeatWatch.
 */
namespace com.calranex.cti.client.implementation
{
	public partial class Provider : global::java.lang.Object, global::com.calranex.cti.client.implementation.MessageHandler, global::com.calranex.cti.client.ICCNProvider, global::com.calranex.cti.client.implementation.CallOwner, global::com.calranex.ccm.security.IEncLogger
	{
		/// <summary>
		/// Walks every device from EnumerateDevices and, for each one whose control result depends
		/// on changedCapabilities, marks it and its lines as restricted or active and reports each
		/// change through ze.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void refreshDeviceRestriction()
		{
			global::java.util.Enumeration enumeration = null;
			try
			{
				enumeration = EnumerateDevices();
			}
			catch (global::com.calranex.cti.client.CCNException ex)
			{
				// Any CCNException ends the refresh before any device is touched; the trace line
				// is the only sign of it, and the caller gets no exception.
				zg.miscDebugTrace(new global::java.lang.StringBuffer().append("Caught exception enumerating devices").append(ex).toString());
				return;
			}
			while (enumeration.hasMoreElements())
			{
				// A non-Device element would make this cast throw, so the enumeration must hold
				// only Device objects.
				global::com.calranex.cti.client.implementation.Device ctidevice = (global::com.calranex.cti.client.implementation.Device)enumeration.nextElement();
				// A device is handled only when its control check gives a different result with
				// the capability bitmask XORed with changedCapabilities than with the bitmask alone. Devices
				// whose result is the same either way are left untouched.
				if (ctidevice.canAppControlDevice(this.changedCapabilities ^ getProviderCapabilityBitmask(), ctidevice.getSupportsFeature(), ctidevice.getRoleOverMode(), ctidevice.isRestricted()) != ctidevice.canAppControlDevice(getProviderCapabilityBitmask(), ctidevice.getSupportsFeature(), ctidevice.getRoleOverMode(), ctidevice.isRestricted()))
				{
					// One reason code serves the device event and every line event below. Worked
					// case for the test above: with a bitmask of 6 (binary 110) and
					// changedCapabilities of 2 (binary 010), the first check runs with 4, so only
					// bit 1 differs between the two calls.
					int reasonCode = -1932787472;
					// canOpen picks the direction: a device that cannot be opened is restricted
					// together with its lines, while one that can is reported as activated.
					if (!ctidevice.canOpen())
					{
						// The device gets disableReOpen before DeviceRestricted is raised, and
						// each line gets it before its own LineRestricted event.
						ctidevice.disableReOpen();
						if (zg.ctiImplDebugTraceEnabled())
						{
							zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append("refreshDeviceRestriction: deviceRestricted").toString());
						}
						ze.DeviceRestricted(ctidevice, reasonCode);
						global::java.util.Enumeration lines = ctidevice.EnumerateLines();
						while (lines.hasMoreElements())
						{
							global::com.calranex.cti.client.implementation.Line ctiline = (global::com.calranex.cti.client.implementation.Line)lines.nextElement();
							// Null lines are skipped, and a line already flagged restricted is
							// neither flagged again nor reported, so a repeated refresh raises no
							// duplicate LineRestricted events.
							if (ctiline != null && !ctiline.isRestricted())
							{
								ctiline.setIsRestricted(true);
								ctiline.disableReOpen();
								ze.LineRestricted(ctidevice, ctiline, reasonCode);
							}
						}
					}
					else
					{
						if (zg.ctiImplDebugTraceEnabled())
						{
							zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append("refreshDevicRestriction deviceActivated").toString());
						}
						// DeviceActivated is raised for the device even when none of its lines
						// change below.
						ze.DeviceActivated(ctidevice);
						global::java.util.Enumeration lines = ctidevice.EnumerateLines();
						while (lines.hasMoreElements())
						{
							global::com.calranex.cti.client.implementation.Line ctiline2 = (global::com.calranex.cti.client.implementation.Line)lines.nextElement();
							// A line is reactivated only when isRestricted is true and
							// isLineRestricted is false; a line whose isLineRestricted returns
							// true stays restricted and gets no LineActivated event.
							if (ctiline2 != null && ctiline2.isRestricted() && !ctiline2.isLineRestricted())
							{
								ctiline2.setIsRestricted(false);
								ze.LineActivated(ctidevice, ctiline2);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Flattens a ProviderFeatureActivatedEvent into the plain arguments of
		/// ze.FeatureActivated.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void providerFeatureActivated(global::com.calranex.cti.protocol.ProviderFeatureActivatedEvent providerfeatureactivatedevent)
		{
			// All eight values start as null and stay null when the matching part of the event is
			// missing, so FeatureActivated can receive any of them as null.
			string calledPartyDN = null;
			string callingParty = null;
			string lastredirectingnumber = null;
			string originalPartition = null;
			string calledPartition = null;
			string callingPartition = null;
			string lastRedirectingPartition = null;
			string globalizedCallingParty = null;
			if (providerfeatureactivatedevent.globalizedCallingParty != null)
			{
				globalizedCallingParty = providerfeatureactivatedevent.globalizedCallingParty;
			}
			if (providerfeatureactivatedevent.calledPartyInfo != null)
			{
				calledPartyDN = providerfeatureactivatedevent.calledPartyInfo.partyDN;
				calledPartition = providerfeatureactivatedevent.calledPartyInfo.partition;
			}
			if (providerfeatureactivatedevent.callingPartyInfo != null)
			{
				callingParty = providerfeatureactivatedevent.callingPartyInfo.partyDN;
				callingPartition = providerfeatureactivatedevent.callingPartyInfo.partition;
			}
			// redirectPartyInfo supplies three values, including originalPartition, which is
			// passed ahead of the called and calling partitions.
			if (providerfeatureactivatedevent.redirectPartyInfo != null)
			{
				lastredirectingnumber = providerfeatureactivatedevent.redirectPartyInfo.lastRedirectingNumber;
				lastRedirectingPartition = providerfeatureactivatedevent.redirectPartyInfo.lastRedirectingPartition;
				originalPartition = providerfeatureactivatedevent.redirectPartyInfo.originalPartition;
			}
			// Argument order: featureID, deviceName, dialedDigits, then the called, calling and
			// last redirecting numbers, then the original, called, calling and last redirecting
			// partitions, a literal null in the eleventh position, and globalizedCallingParty
			// last.
			ze.FeatureActivated(providerfeatureactivatedevent.featureID, providerfeatureactivatedevent.deviceName, providerfeatureactivatedevent.dialedDigits, calledPartyDN, callingParty, lastredirectingnumber, originalPartition, calledPartition, callingPartition, lastRedirectingPartition, null, globalizedCallingParty);
		}

		/// <summary>
		/// Removes a dynamically created device by closing and removing it and then clearing its
		/// controlled flag.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"com.calranex.cti.client.CCNException"
		})]
		public virtual void RemoveDevice(string str)
		{
			// The same error code is thrown whether the name is unknown or the device was not
			// created dynamically; both checks run before anything changes, so a failed call
			// leaves the device as it was.
			global::com.calranex.cti.client.implementation.Device device = deviceMap.getDevice(str);
			if (device == null || !device.isCreatedDynamically())
			{
				throw new global::com.calranex.cti.client.CCNException(-1914896382, "Device is not created dynamically");
			}
			// The terminal step runs before the device is switched off with setIsControlled(false).
			// SuperProvRemoveDevice performs only the second step.
			closeAndRemoveDevice(str);
			device.setIsControlled(false);
		}

		/// <summary>
		/// Applies a remote destination update from the server to a tracked device and decides
		/// whether the application must be told about it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void deviceConfigurationChanged(global::com.calranex.cti.protocol.ProviderDeviceConfigurationChangedEvent_V2 providerdeviceconfigurationchangedevent_v)
		{
			// Each missing piece (event, deviceName, device in deviceMap, config info) ends
			// processing with only a protocol trace line; no callback is raised and no device is
			// changed.
			if (providerdeviceconfigurationchangedevent_v != null)
			{
				string deviceName = providerdeviceconfigurationchangedevent_v.deviceName;
				global::com.calranex.cti.protocol.DeviceConfigInfo_V2 deviceConfigInfo_V = providerdeviceconfigurationchangedevent_v.deviceConfigInfo_V2;
				if (deviceName != null)
				{
					global::com.calranex.cti.client.implementation.Device device = deviceMap.getDevice(deviceName);
					if (device != null)
					{
						if (deviceConfigInfo_V != null)
						{
							// Only bit 0 of deviceConfigChangeBitMap is acted on: a map of 3
							// passes (3 & 1 == 1) while a map of 2 does not, and all other bits
							// are ignored.
							int deviceConfigChangeBitMap = deviceConfigInfo_V.deviceConfigChangeBitMap;
							global::com.calranex.cti.protocol.RemoteDestinationInfo[] remoteDestinationsInfo = deviceConfigInfo_V.remoteDestinationsInfo;
							bool isMyAppLastToSetActiveRD = deviceConfigInfo_V.isMyAppLastToSetActiveRD;
							// Read before setIsMyAppLastToSetActiveRD below overwrites it, so the
							// comparison further down sees both the previous and the new flag.
							bool wasMyAppLastToSetActiveRD = device.isMyAppLastToSetActiveRD();
							if ((deviceConfigChangeBitMap & 1) == 1)
							{
								// Read before the device receives the new list, so the checks
								// below compare the old remote destinations with the new ones.
								global::com.calranex.cti.client.CCNRemoteDestinationInfo[] remoteDestinations = device.getAllRemoteDestinations();
								global::com.calranex.cti.client.CCNRemoteDestinationInfo[] newRemoteDestinations = toCCNRemoteDestinationInfo(remoteDestinationsInfo);
								if (zg.protocolDebugTraceEnabled())
								{
									zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Received ProviderDeviceConfigurationChangedEvent_V2. Set device's RDs list (isMyAppLastToSetActiveRD=").append(isMyAppLastToSetActiveRD).append(",isResetActiveRDThreadRunning=").append(currentThread).append(",isProviderRetry=").append(clientHeartbeat).append("), notify ProviderDeviceConfigurationChangedEvent_V2_Semaphore.").toString());
								}
								// The device's list and flag are replaced and its semaphore
								// notified for every event with bit 0 set, before and regardless
								// of any decision to notify the application.
								device.setDeviceRemoteDestinations(newRemoteDestinations);
								device.setIsMyAppLastToSetActiveRD(isMyAppLastToSetActiveRD);
								device.notifyProviderDeviceConfigurationChangedEvent_V2_Semaphore();
								// The decision runs in order: flag changed; old or new list null;
								// lengths differ; otherwise a member-by-member search. A flag
								// change alone forces a notification even when the lists match.
								if (isMyAppLastToSetActiveRD != wasMyAppLastToSetActiveRD)
								{
									if (zg.protocolDebugTraceEnabled())
									{
										zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ").append(device).append(" Received ProviderDeviceConfigurationChangedEvent_V2. Device's isMyAppLastToSetActiveRD flag has changed.").toString());
									}
									ze.ProviderDeviceConfigurationChanged_V2(device, newRemoteDestinations);
								}
								else if (remoteDestinations == null)
								{
									if (newRemoteDestinations == null)
									{
										if (zg.protocolDebugTraceEnabled())
										{
											zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ").append(device).append(" Received ProviderDeviceConfigurationChangedEvent_V2. Device remains having no RD.").toString());
										}
									}
									else
									{
										if (zg.protocolDebugTraceEnabled())
										{
											zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ").append(device).append(" Received ProviderDeviceConfigurationChangedEvent_V2. Device originally has no RD, now it has ").append(newRemoteDestinations.Length).append(" RDs").toString());
										}
										ze.ProviderDeviceConfigurationChanged_V2(device, newRemoteDestinations);
									}
								}
								else if (newRemoteDestinations == null)
								{
									if (zg.protocolDebugTraceEnabled())
									{
										zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ").append(device).append(" Received ProviderDeviceConfigurationChangedEvent_V2. Device originally has ").append(remoteDestinations.Length).append(" RDs, now it has no RD.").toString());
									}
									// Passes null rather than an empty array when the device has
									// lost all its remote destinations.
									ze.ProviderDeviceConfigurationChanged_V2(device, null);
								}
								else if (remoteDestinations.Length != newRemoteDestinations.Length)
								{
									if (zg.protocolDebugTraceEnabled())
									{
										zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ").append(device).append(" Received ProviderDeviceConfigurationChangedEvent_V2. Device's RD(s) has changed.").toString());
									}
									ze.ProviderDeviceConfigurationChanged_V2(device, newRemoteDestinations);
								}
								else
								{
									// Equal-length lists are compared by membership, not position:
									// each old entry is searched for in the new list with equals,
									// and changed becomes 1 at the first old entry with no match.
									// For example, old [A, B] and new [B, A] give no change, while
									// old [A, B] and new [A, C] set changed when B reaches the
									// last index unmatched.
									int changed = 0;
									int found = 0;
									for (int i = 0; i < remoteDestinations.Length; i++)
									{
										for (int j = 0; j < newRemoteDestinations.Length; j++)
										{
											if (newRemoteDestinations[j].equals(remoteDestinations[i]))
											{
												found = 1;
											}
											// found is reset at once so the next old entry starts
											// a fresh search, and the break stops scanning the new
											// list after a match.
											if (found != 0)
											{
												found = 0;
												break;
											}
											if (j == newRemoteDestinations.Length - 1 && found == 0)
											{
												changed = 1;
											}
										}
										if (changed != 0)
										{
											break;
										}
									}
									if (changed != 0)
									{
										// A real change is still withheld from the application
										// when currentThread is set and this application was last
										// to set the active remote destination; the trace text
										// labels currentThread as isResetActiveRDThreadRunning.
										if (currentThread && isMyAppLastToSetActiveRD)
										{
											if (zg.protocolDebugTraceEnabled())
											{
												zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ").append(device).append(" Received ProviderDeviceConfigurationChangedEvent_V2. Device's RD(s) has changed..this is result from reset active RD, no need to notify application.").toString());
											}
										}
										else
										{
											if (zg.protocolDebugTraceEnabled())
											{
												zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ").append(device).append(" Received ProviderDeviceConfigurationChangedEvent_V2. Device's RD(s) has changed..need to notify application.").toString());
											}
											ze.ProviderDeviceConfigurationChanged_V2(device, newRemoteDestinations);
										}
									}
									else if (zg.protocolDebugTraceEnabled())
									{
										zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ").append(device).append(" Received ProviderDeviceConfigurationChangedEvent_V2. Device's RD(s) has no changes, no need to notify application.").toString());
									}
								}
							}
							else if (zg.protocolDebugTraceEnabled())
							{
								zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Received ProviderDeviceConfigurationChangedEvent_V2. DeviceConfigInfo_V2.deviceConfigChangeBitMap is not REMOTE_DESTINATION_INFO (Device:").append(deviceName).append(")").toString());
							}
						}
						else if (zg.protocolDebugTraceEnabled())
						{
							zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ERROR: Received ProviderDeviceConfigurationChangedEvent_V2 with DeviceConfigInfo_V2 as null! (Device:").append(deviceName).append(")").toString());
						}
					}
					else if (zg.protocolDebugTraceEnabled())
					{
						zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ERROR: Received ProviderDeviceConfigurationChangedEvent_V2. Device ").append(deviceName).append(" is not in device map!").toString());
					}
				}
				else if (zg.protocolDebugTraceEnabled())
				{
					zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ERROR: Received ProviderDeviceConfigurationChangedEvent_V2 with deviceName as null!").toString());
				}
			}
			else if (zg.protocolDebugTraceEnabled())
			{
				zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ERROR: Received a null ProviderDeviceConfigurationChangedEvent_V2 event!").toString());
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"com.calranex.cti.client.CCNException"
		})]
		public void SuperProvRemoveDevice(string str)
		{
			// Same lookup, checks and error code as RemoveDevice, so a failed call leaves the
			// device unchanged.
			global::com.calranex.cti.client.implementation.Device device = deviceMap.getDevice(str);
			if (device == null || !device.isCreatedDynamically())
			{
				throw new global::com.calranex.cti.client.CCNException(-1914896382, "Device is not created dynamically");
			}
			device.setIsControlled(false);
		}

		/// <summary>
		/// Stored in callingPartyLocale as given, null included, and read back by getInstanceID.
		/// </summary>
		public virtual void setInstanceID(string str)
		{
			callingPartyLocale = str;
		}

		public virtual string getInstanceID()
		{
			return callingPartyLocale;
		}

		/// <summary>
		/// Stores str unchecked; getTFTPServer returns it unchanged.
		/// </summary>
		public virtual void setTFTPServer(string str)
		{
			tftpServer = str;
		}

		public virtual string getTFTPServer()
		{
			return tftpServer;
		}

		/// <summary>
		/// setCAPFServer and getCAPFServer share the field calledPartyUnicodeDisplayName.
		/// </summary>
		public virtual void setCAPFServer(string str)
		{
			calledPartyUnicodeDisplayName = str;
		}

		public virtual string getCAPFServer()
		{
			return calledPartyUnicodeDisplayName;
		}

		/// <summary>
		/// Pairs with getCertificatePath through callingPartyDNInfo.
		/// </summary>
		public virtual void setCertificatePath(string str)
		{
			callingPartyDNInfo = str;
		}

		public virtual string getCertificatePath()
		{
			return callingPartyDNInfo;
		}

		/// <summary>
		/// Stored in callingPartyInfo and returned by getSecurityOptions.
		/// </summary>
		public virtual void setSecurityOptions(bool flag)
		{
			callingPartyInfo = flag;
		}

		public virtual bool getSecurityOptions()
		{
			return callingPartyInfo;
		}

		/// <summary>
		/// Pairs with isFIPSCompliant through the field check.
		/// </summary>
		public virtual void setFIPSCompliant(bool flag)
		{
			check = flag;
		}

		public virtual bool isFIPSCompliant()
		{
			return check;
		}

		/// <summary>
		/// Stores the passphrase in callingPartyName as given; the constructor sets this field to
		/// null first.
		/// </summary>
		public virtual void setCertStorePassphrase(string str)
		{
			callingPartyName = str;
		}

		/// <summary>
		/// Returns bMonitorCallParkDNs as it stands.
		/// </summary>
		public virtual int getCTIProviderID()
		{
			return bMonitorCallParkDNs;
		}

		/// <summary>
		/// Returns calledPartyDNInfo, which the constructor initialises to an empty string.
		/// </summary>
		public virtual string getCallManagerVersion()
		{
			return calledPartyDNInfo;
		}

		/// <summary>
		/// Exposes zg under its CTITraceModule type.
		/// </summary>
		public global::com.calranex.cti.util.CTITraceModule getTraceModule()
		{
			return zg;
		}

		/// <summary>
		/// Written through errorTrace with no enabled check, so unlike info and debug it is not
		/// filtered here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void fatal(string str)
		{
			zg.errorTrace(new global::java.lang.StringBuffer().append(this).append(" Provider.fatal(").append(str).append(")").toString());
		}

		/// <summary>
		/// Logged only when ctiDebugTraceEnabled returns true, and the text then goes to
		/// ctiImplDebugTrace.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void info(string str)
		{
			if (zg.ctiDebugTraceEnabled())
			{
				zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Provider.info(").append(str).append(")").toString());
			}
		}

		/// <summary>
		/// Both the check and the write use the ctiImplDebugTrace level.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void debug(string str)
		{
			if (zg.ctiImplDebugTraceEnabled())
			{
				zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Provider.debug(").append(str).append(")").toString());
			}
		}

		/// <summary>
		/// Sets the default state, derives a provider id from the sequence, then reads alarm,
		/// timeout, retry and feature settings from the client properties of zg; throws
		/// CCNException when ctitm is null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"com.calranex.cti.client.CCNException"
		})]
		public Provider(global::com.calranex.cti.util.CTITraceModule ctitm)
		{
			// These fields are set before ctitm is checked, so a null ctitm still consumes a
			// sequence number at the altScript line before the exception.
			yn = new global::com.calranex.cti.util.Token();
			zp = new global::com.calranex.cti.util.SequenceFactory();
			ProviderDeviceMultimediaCapabilityChanged = null;
			zr = true;
			activeIPAddrMode = false;
			addElement5 = false;
			allowCallMonitoring = null;
			addHandshakeCompletedListener = new global::java.lang.Object();
			calledPartyDNInfo = "";
			callingPartyName = null;
			za5 = 1;
			changedCapabilities = 0;
			zu = new global::com.calranex.cti.util.VectorLight();
			keptEvents = new global::com.calranex.cti.util.VectorLight();
			clear = false;
			clientHeartbeat = false;
			close = true;
			devicesFetched = null;
			failedDevices = new global::com.calranex.cti.util.VectorLight();
			zf = false;
			devicesFetchedEvent = null;
			gatheredDevices = new global::com.calranex.cti.util.VectorLight();
			controlModeBitMap = false;
			ctiDebugTrace = 1;
			ctiDebugTraceEnabled = 2;
			currentThread = false;
			daysUntilPasswordExpiry = false;
			description = new global::java.lang.Object();
			changedRights = 0;
			deviceInfoDynamic = 0;
			deviceInfoStatic = false;
			// altScript is "P", the sequence number and "-", e.g. "P3-" for sequence 3;
			// associatedInfoChanged and providerID both start with this value until setLogin
			// appends the login.
			altScript = new global::java.lang.StringBuffer().append("P").append(providerSequence.getSequenceNumber()).append("-").toString();
			associatedInfoChanged = altScript;
			providerID = altScript;
			if (ctitm == null)
			{
				throw new global::com.calranex.cti.client.CCNException(-1879048192);
			}
			// ctitm is taken only while zg is still null, and setTraceSettings runs only then; if
			// zg already holds a value, that value is kept and ctitm is only null-checked.
			if (zg == null)
			{
				zg = ctitm;
				zg.setTraceSettings(zg.getCtiClientProperties());
			}
			global::com.calranex.cti.client.CtiClientProperties ctiClientProperties = zg.getCtiClientProperties();
			calledPartyNamePi = ctiClientProperties.getLinkDownAlarmMnemonic();
			calledPartyName = ctiClientProperties.getLinkUpAlarmMnemonic();
			queueSizeAlarmMnemonic = ctiClientProperties.getQueueSizeAlarmMnemonic();
			calledPartyPi = ctiClientProperties.getAlarmParamName();
			zg.miscDebugTrace(new global::java.lang.StringBuffer().append(this).append(" started preloading classes").toString());
			// Called between the two preloading trace lines; its result is discarded.
			EnumerateLines();
			zg.miscDebugTrace(new global::java.lang.StringBuffer().append(this).append(" finished preloading classes").toString());
			// Starts as "UNCONNECTED"; setServerName later prefixes it with the server string,
			// e.g. "srv1:UNCONNECTED".
			ProviderDeviceIPAddressChanged = "UNCONNECTED";
			periodicWakeupEnabled = ctiClientProperties.getPeriodicWakeupEnabled();
			periodicWakeupInterval = ctiClientProperties.getPeriodicWakeupInterval();
			queueStatsEnabled = ctiClientProperties.getQueueStatsEnabled();
			ProviderAuthenticationInfoEvent = ctiClientProperties.getQueueSizeThreshold();
			providerRetryInterval = ctiClientProperties.getProviderRetryInterval();
			ProviderOutOfService = ctiClientProperties.getDesiredServerHeartbeatInterval();
			// Timeouts read in seconds are stored in milliseconds: a CTI request timeout of 15
			// becomes 15000, and zq gets the same value. The retry and heartbeat intervals are
			// kept unscaled.
			ProviderDeviceConfigurationChanged = ctiClientProperties.getCtiRequestTimeout() * 1000;
			zq = ProviderDeviceConfigurationChanged;
			callRedirectResponseTimeout = ctiClientProperties.getCallRedirectResponseTimeout() * 1000;
			ProviderDeviceConfigurationChanged_V2 = ctiClientProperties.getProviderOpenRequestTimeout() * 1000;
			ProviderInService = ctiClientProperties.getCMAssignedApplicationID();
			calledPartyInfo = ctiClientProperties.getApplicationPriority();
			providerOpenRetryAttempts = ctiClientProperties.getProviderOpenRetryAttempts();
			deviceEMLoginStatusChangeNotify = ctiClientProperties.getJavaSocketConnectTimeout();
			huntListEnabled = ctiClientProperties.getHuntListEnabled();
			// For the three scaled timeouts, the trace lines read ctiClientProperties again and so
			// show the unscaled seconds.
			if (zg.ctiDebugTraceEnabled())
			{
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" JVM Field Order is ").append(global::com.calranex.cti.protocol.JVMDiagnosticClass.getSignature()).toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" EventThread wakeups are ").append((!periodicWakeupEnabled) ? "disabled" : new global::java.lang.StringBuffer().append("enabled and set to ").append(periodicWakeupInterval).append(" milliseconds").toString()).toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" EventThread queue statistics are ").append((!queueStatsEnabled) ? "disabled" : "enabled").toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" EventThread queue size threshold is ").append(ProviderAuthenticationInfoEvent).toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Provider retry interval is set to ").append(providerRetryInterval).append(" seconds").toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Client desired server heartbeat time is set to ").append(ProviderOutOfService).append(" seconds").toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" CTI request timeout is set to ").append(ctiClientProperties.getCtiRequestTimeout()).append(" seconds").toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Provider open request timeout is set to ").append(ctiClientProperties.getProviderOpenRequestTimeout()).append(" seconds").toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Provider priority is set to ").append(ctiClientProperties.getApplicationPriority()).toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Provider Reconnect attempts is set to ").append(providerOpenRetryAttempts).toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" JAVA Socket Connect Timeout is set to ").append(deviceEMLoginStatusChangeNotify).append(" seconds").toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Hunt List is ").append((!huntListEnabled) ? "disabled" : "enabled").toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Call Redirect Response Timeout is set to ").append(ctiClientProperties.getCallRedirectResponseTimeout()).append(" seconds").toString());
				zg.ctiDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Java vendor ").append(global::java.lang.System.getProperty("java.vendor")).toString());
			}
		}

		/// <summary>
		/// Replaces yn with a fresh Token, as the constructor does; obj is not used.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void sessionStarted(object obj)
		{
			yn = new global::com.calranex.cti.util.Token();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal global::com.calranex.cti.client.implementation.Call getCall(int callManagerId, int callId, int lineCallManagerId, int lineId)
		{
			// callMap is replaced by each Open, so lookups see only calls recorded since the
			// latest Open; all four ids go into the CallHandle used as the key.
			return callMap.getCall(new global::com.calranex.cti.client.implementation.CallHandle(callManagerId, callId, lineCallManagerId, lineId));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void handleMessage(object obj, global::com.calranex.cti.protocol.Message message)
		{
			// Every message is counted, heartbeats and unknown types included, before it is
			// classified.
			if (serverHeartbeatWatch != null)
			{
				serverHeartbeatWatch.incrementEventCount();
			}
			if (message is global::com.calranex.cti.protocol.Response)
			{
				if (zg.protocolDebugTraceEnabled())
				{
					zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" received Response: ").append(message).toString());
				}
				// Responses are passed to zc directly; if zc or, below, eventThread is null, the
				// message is dropped after an optional trace line.
				if (zc != null)
				{
					zc.responseReceived((global::com.calranex.cti.protocol.Response)message);
				}
				else if (zg.protocolDebugTraceEnabled())
				{
					zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" received Response: Error ! can't handle  resoponse as responseTable is null ").toString());
				}
			}
			else if (message is global::com.calranex.cti.protocol.Event)
			{
				if (zg.protocolDebugTraceEnabled())
				{
					zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" received Event: ").append(message).toString());
				}
				if (eventThread != null)
				{
					eventThread.sendMessage(message);
				}
				else if (zg.protocolDebugTraceEnabled())
				{
					zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" received Event: Error ! can't handle event because eventThread in null").toString());
				}
			}
			else if (message is global::com.calranex.cti.protocol.Heartbeat)
			{
				// Server heartbeats reach only the counter above and this trace line.
				if (zg.protocolDebugTraceEnabled())
				{
					zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" received server Heartbeat: ").append(message).toString());
				}
			}
			else if (zg.protocolDebugTraceEnabled())
			{
				zg.protocolDebugTrace(new global::java.lang.StringBuffer().append(this).append(" received unknown message: ").append(message).toString());
			}
		}

		/// <summary>
		/// getCurrentServerName returns ys while getServerName returns yc; setServerName writes yc,
		/// not ys.
		/// </summary>
		public virtual string getCurrentServerName()
		{
			return ys;
		}

		public virtual string getServerName()
		{
			return yc;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setServerName(string str)
		{
			// Also rebuilds yq with parseServerList; Open loops over yq, so the server name must
			// be set before Open.
			yc = str;
			ProviderDeviceIPAddressChanged = new global::java.lang.StringBuffer().append(str).append(":UNCONNECTED").toString();
			yq = parseServerList(str);
		}

		public virtual string getLogin()
		{
			return yt;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setLogin(string str)
		{
			// associatedInfoChanged becomes altScript plus the login, so "P3-" and "app" give
			// "P3-app"; a second call starts again from altScript, and Open copies the result into
			// providerID.
			yt = str;
			associatedInfoChanged = new global::java.lang.StringBuffer().append(altScript).append(str).toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getPassword()
		{
			// Returns the string form of devTypeName, the value produced by encryptPassword in
			// setPassword, not the plain text that was given.
			return devTypeName.ToString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setPassword(string str)
		{
			// A null password is ignored and the previous devTypeName stays.
			if (str != null)
			{
				try
				{
					global::com.calranex.ccm.security.CCMEncryption ccmencryption = new global::com.calranex.ccm.security.CCMEncryption(this);
					devTypeName = ccmencryption.encryptPassword(str);
				}
				catch (global::System.Exception x)
				{
					// Exceptions that MapException turns into a java.lang.Exception are traced and
					// swallowed, leaving devTypeName unchanged; anything it maps to null is
					// rethrown.
					global::java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(x, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (ex == null)
					{
						throw;
					}
					if (zg.ctiImplDebugTraceEnabled())
					{
						zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Exception in setPassword ").append(ex).toString());
					}
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setAppInfo(string str)
		{
			// The trace branch depends on whether ProviderDeviceMultimediaCapabilityChanged was
			// null before this call, not on str; str is stored either way, null included.
			if (ProviderDeviceMultimediaCapabilityChanged == null)
			{
				if (zg.ctiImplDebugTraceEnabled())
				{
					zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" application did not set appinfo, creating default").toString());
				}
			}
			else if (zg.ctiImplDebugTraceEnabled())
			{
				zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" application supplied appinfo is ").append(str).toString());
			}
			ProviderDeviceMultimediaCapabilityChanged = str;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setSSOTicket(string str)
		{
			// A null ticket is only traced, and any previous deviceId stays.
			if (str == null)
			{
				if (zg.ctiImplDebugTraceEnabled())
				{
					zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" application did not set SSO ticket").toString());
				}
			}
			else
			{
				try
				{
					// The trace reports str.Length, a count of characters, and never the ticket
					// itself.
					deviceId = str;
					if (zg.ctiImplDebugTraceEnabled())
					{
						zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" application set SSO ticket (").append(str.Length).append(" bytes)").toString());
					}
				}
				catch (global::System.Exception x)
				{
					global::java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(x, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (ex == null)
					{
						throw;
					}
					if (zg.ctiImplDebugTraceEnabled())
					{
						zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Exception in setPassword ").append(ex).toString());
					}
				}
			}
		}

		/// <summary>
		/// Synchronized on the provider. Resets call and device tracking, tries tryOpen against the
		/// entries of yq until one succeeds, then starts a ProviderRetryThread.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"com.calranex.cti.client.CCNException"
		})]
		public virtual void Open(global::com.calranex.cti.client.ICCNProviderEvents iccnpe)
		{
			// providerID takes the value built by setLogin, or altScript alone if setLogin was
			// never called.
			providerID = associatedInfoChanged;
			if (zg.ctiImplDebugTraceEnabled())
			{
				zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" Opening server \"").append(yc).append("\"").append(" login \"").append(yt).append("\"").toString());
				zg.ctiImplDebugTrace(new global::java.lang.StringBuffer().append(this).append(" ProviderID = ").append(getProviderID()).toString());
			}
			// ze is set first; the new CallMap, DeviceMap (built with this and 16) and hashtables
			// then drop all call and device state from any earlier Open.
			ze = iccnpe;
			callMap = new global::com.calranex.cti.client.implementation.CallMap();
			deviceMap = new global::com.calranex.cti.client.implementation.DeviceMap(this, 16);
			zi = new global::java.util.Hashtable();
			check5 = new global::java.util.Hashtable();
			// i indexes yq and advances only after a failure that is not rethrown while
			// deviceInfoStatic is false. If yq is empty, tryOpen is never called and the retry
			// thread still starts.
			int i = 0;
			while (i < yq.Length)
			{
				try
				{
					tryOpen();
					break;
				}
				catch (global::com.calranex.cti.client.CCNException ex)
				{
					int hResult = ex.getHResult();
					// Every code in this list is rethrown at once, with no attempt on further
					// servers.
					if (hResult == -1932787632 || hResult == -1932787616 || hResult == -1932787617 || hResult == -1932787618 || hResult == -1932787504 || hResult == -1932787503 || hResult == -1932787595 || hResult == -1932787628 || hResult == -1932787432 || hResult == -1932787431 || hResult == -1932787427 || hResult == -1932787426 || hResult == -1932787425 || hResult == -1932787403)
					{
						throw;
					}
					else if (hResult == -1932787495 || hResult == -1932787496)
					{
						// These two codes are also rethrown at once, after a misc trace line.
						if (zg.miscDebugTraceEnabled())
						{
							zg.miscDebugTrace(new global::java.lang.StringBuffer().append(this).append(" got exception with error CTIERR_CERTIFICATE_COMPROMISED or CTIERR_INVALID_CERTIFICATE_USED ").append("CCNException = ").append(ex).toString());
						}
						throw;
					}
					else if (hResult == -1932787497)
					{
						if (zg.miscDebugTraceEnabled())
						{
							zg.miscDebugTrace(new global::java.lang.StringBuffer().append(this).append(" retry-opening at same node, got exception with error CTIERR_DUPLICATE_CERTIFICATE_USED ").append("CCNException = ").append(ex).toString());
						}
						// Setting deviceInfoStatic keeps i where it is, so the same entry is tried
						// again, and disables the last-entry rethrow below; nothing inside the
						// loop clears it.
						deviceInfoStatic = true;
					}
					// A failure on the last entry is rethrown unless its code is -1932787515 or
					// deviceInfoStatic is set. With two entries, a generic error on entry 0 moves
					// i to 1 and a second generic error there is rethrown; if entry 1 fails with
					// -1932787515 instead, i becomes 2 and the loop ends with no exception.
					if (-1932787515 != hResult && i == yq.Length - 1 && !deviceInfoStatic)
					{
						throw;
					}
					if (!deviceInfoStatic)
					{
						i++;
					}
				}
			}
			// zr, set true by the constructor, is cleared after the first Open that leaves the
			// loop.
			if (zr)
			{
				zr = false;
			}
			// After the open loop, the retry thread is started with the provider retry interval and
			// the reopen attempt count.
			ProviderRetryThread.EnsureLoaded();
			// A new thread is created on every Open that gets this far, even when no tryOpen call
			// succeeded.
			retryThread = new global::com.calranex.cti.client.implementation.ProviderRetryThread(this, providerRetryInterval, providerOpenRetryAttempts);
			retryThread.start();
		}

		/// <summary>
		/// These capability checks return stored flags as they stand; none of them computes
		/// anything.
		/// </summary>
		public virtual bool canControlAnyDevice()
		{
			return allowCallRecording;
		}

		public virtual bool canMonitorParkDNs()
		{
			return calledParty;
		}

		public virtual bool canModifyCallingParty()
		{
			return deviceConfigChangeNotify;
		}

		public virtual bool canRecord()
		{
			return deviceControlFlagBitMask;
		}

		public virtual bool canMonitor()
		{
			return deviceConfigInfo_V2;
		}

		public virtual bool canSupportIPv6()
		{
			return callingPartyNamePi;
		}
	}
}
