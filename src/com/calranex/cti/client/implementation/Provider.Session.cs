namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// The members that the other partial files of Provider call and none of them holds: the
	/// request and response plumbing, the event dispatch, the end of a session, close, and the
	/// device, park and capability helpers.
	/// </summary>
	public partial class Provider
	{
		/// <summary>Waits for the response to a request, as long as the CTI request timeout.</summary>
		internal com.calranex.cti.protocol.Response waitUntilReceived(int requestId, java.lang.Class responseClass)
		{
			return waitUntilReceived(requestId, responseClass, ProviderDeviceConfigurationChanged);
		}

		/// <summary>
		/// Waits up to timeout milliseconds for the response to a request sent with sendRequest. A
		/// failure response becomes a CCNException with the server's code and text; no response in
		/// time, a TimeoutException.
		/// </summary>
		internal com.calranex.cti.protocol.Response waitUntilReceived(int requestId, java.lang.Class responseClass, int timeout)
		{
			com.calranex.cti.protocol.Response response = zc.waitForResponse(requestId, timeout);
			if (response == null)
			{
				throw new TimeoutException(-1932787711, new java.lang.StringBuffer().append("Timed out while waiting for ").append(responseClass.getName()).toString());
			}
			if (response is com.calranex.cti.protocol.FailureResponse)
			{
				com.calranex.cti.protocol.FailureResponse failure = (com.calranex.cti.protocol.FailureResponse)response;
				throw new CCNException(failure.result, failure.description);
			}
			if (!responseClass.isAssignableFrom(response.getClass()))
			{
				throw new CCNException(new java.lang.StringBuffer().append("Expected ").append(responseClass.getName()).append(" but received ").append(response).toString());
			}
			return response;
		}

		internal void sendMessage(com.calranex.cti.protocol.Message message)
		{
			if (zz.protocolDebugTraceEnabled())
			{
				zz.protocolDebugTrace(new java.lang.StringBuffer().append(this).append(" sending ").append(message).toString());
			}
			outputStream.writeMessage(message);
		}

		/// <summary>
		/// Handles an event for the provider as a whole, on the event thread (or, for events kept
		/// during an open, on the opening thread).
		/// </summary>
		internal void handleProviderEvent(com.calranex.cti.protocol.ProviderEvent providerEvent)
		{
			if (providerEvent is com.calranex.cti.protocol.ProviderOpenCompletedEvent)
			{
				lock (addHandshakeCompletedListener)
				{
					openCompletedEvent = (com.calranex.cti.protocol.ProviderOpenCompletedEvent)providerEvent;
					openCompleted.set();
				}
			}
			else if (providerEvent is com.calranex.cti.protocol.ProviderDeviceAndLinesInfoEvent)
			{
				com.calranex.cti.protocol.ProviderDeviceAndLinesInfoEvent info = (com.calranex.cti.protocol.ProviderDeviceAndLinesInfoEvent)providerEvent;
				// On a reopen the devices are gathered first and merged into the map afterwards.
				if (clientHeartbeat && gatheredDevices != null)
				{
					gatheredDevices.addElement(info);
				}
				else
				{
					deviceMap.addDevice(createDevice(info));
				}
			}
			else if (providerEvent is com.calranex.cti.protocol.ProviderGetAllDevicesAndLinesCompletedEvent)
			{
				devicesFetchedEvent = (com.calranex.cti.protocol.ProviderGetAllDevicesAndLinesCompletedEvent)providerEvent;
				devicesFetched.set();
			}
			else if (providerEvent is com.calranex.cti.protocol.ProviderGetSingleDeviceAndLinesCompletedEvent && singleDeviceFetched != null)
			{
				singleDeviceCompleted = (com.calranex.cti.protocol.ProviderGetSingleDeviceAndLinesCompletedEvent)providerEvent;
				singleDeviceFetched.set();
			}
			else if (providerEvent is com.calranex.cti.protocol.ProviderOutOfServiceEvent)
			{
				zz.errorTrace(new java.lang.StringBuffer().append(this).append(" CTIManager going out of service").toString());
				sessionEnded(this);
			}
			else if (providerEvent is com.calranex.cti.protocol.ProviderFeatureActivatedEvent)
			{
				providerFeatureActivated((com.calranex.cti.protocol.ProviderFeatureActivatedEvent)providerEvent);
			}
			else if (providerEvent is com.calranex.cti.protocol.ProviderDeviceConfigurationChangedEvent_V2)
			{
				deviceConfigurationChanged((com.calranex.cti.protocol.ProviderDeviceConfigurationChangedEvent_V2)providerEvent);
			}
			else if (zz.ctiImplDebugTraceEnabled())
			{
				zz.ctiImplDebugTrace(new java.lang.StringBuffer().append(this).append(" ignoring ").append(providerEvent).toString());
			}
		}

		/// <summary>
		/// Ends the session: the connection and the session's threads stop, open devices are closed
		/// (when the application closes the provider) or go out of service, and the application
		/// hears the provider is out of service unless it closed it. A second call does nothing.
		/// </summary>
		public virtual void sessionEnded(object obj)
		{
			bool wasInService;
			bool byApplication = sessionEndReason == PROVIDERCLOSEREASON.APPLICATIONREQUEST;
			lock (addHandshakeCompletedListener)
			{
				if (socket == null)
				{
					return;
				}
				wasInService = !close;
				close = true;
				zs = false;
				java.lang.Thread[] threads = new java.lang.Thread[] { eventThread, clientHeartbeatThread, serverHeartbeatWatch, queueWatch };
				for (int i = 0; i < threads.Length; i++)
				{
					if (threads[i] != null)
					{
						threads[i].interrupt();
					}
				}
				try
				{
					socket.close();
				}
				catch (global::System.Exception ex)
				{
					logApplicationException(ex);
				}
				socket = null;
				ProviderDeviceIPAddressChanged = new java.lang.StringBuffer().append(ys).append(":UNCONNECTED").toString();
				global::System.Threading.Monitor.PulseAll(addHandshakeCompletedListener);
			}
			if (zz.ctiImplDebugTraceEnabled())
			{
				zz.ctiImplDebugTrace(new java.lang.StringBuffer().append(this).append(" session ended").toString());
			}
			if (!wasInService)
			{
				return;
			}
			zz.sendInfoAlarm(calledPartyNamePi, calledPartyPi, ProviderDeviceMultimediaCapabilityChanged);
			java.util.Enumeration devices = deviceMap.devices();
			while (devices.hasMoreElements())
			{
				Device device = (Device)devices.nextElement();
				if (device.isOpen())
				{
					if (byApplication)
					{
						device.closed(DEVICECLOSEREASON.PROVIDER_CLOSING);
					}
					else
					{
						device.fireDeviceOutOfService(DEVICEOUTOFSERVICEREASON.CTI_MANAGER_FAILURE);
					}
				}
			}
			if (!byApplication)
			{
				ze.ProviderOutOfService(sessionEndReason);
			}
			sessionEndReason = PROVIDERCLOSEREASON.UNEXPECTEDSHUTDOWN;
		}

		/// <summary>The server sent nothing for too long: the session ends.</summary>
		internal void heartbeatMissed()
		{
			zz.errorTrace(new java.lang.StringBuffer().append(this).append(" server heartbeat missed").toString());
			sessionEndReason = PROVIDERCLOSEREASON.HEARTBEAT_MISSED;
			sessionEnded(this);
		}

		/// <summary>
		/// Closes the provider at the application's request: the server is told, then the session
		/// and every thread of the provider end.
		/// </summary>
		public virtual void Close()
		{
			sessionEndReason = PROVIDERCLOSEREASON.APPLICATIONREQUEST;
			if (zs)
			{
				try
				{
					waitUntilReceived(sendRequest(new com.calranex.cti.protocol.ProviderCloseRequest(nextRequestId())), lookupClass("com.calranex.cti.protocol.ProviderCloseResponse"));
				}
				catch (CCNException ex)
				{
					logApplicationException(ex);
				}
			}
			yp = true;
			sessionEnded(this);
			if (retryThread != null)
			{
				retryThread.interrupt();
			}
		}

		/// <summary>The server list: the names between semicolons.</summary>
		private string[] parseServerList(string str)
		{
			java.util.Vector servers = new java.util.Vector();
			string[] parts = str.Split(';');
			for (int i = 0; i < parts.Length; i++)
			{
				if (java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(parts[i])) > 0)
				{
					servers.addElement(java.lang.String.instancehelper_trim(parts[i]));
				}
			}
			string[] result = new string[servers.size()];
			servers.copyInto(result);
			return result;
		}

		public override string toString()
		{
			return ProviderDeviceIPAddressChanged;
		}

		public virtual string getProviderID()
		{
			return providerID;
		}

		public virtual int getProviderCapabilityBitmask()
		{
			return canAppControlDevice;
		}

		/// <summary>The devices the login controls.</summary>
		public virtual java.util.Enumeration EnumerateDevices()
		{
			if (deviceMap == null)
			{
				throw new OutOfServiceException("Provider is not open");
			}
			return deviceMap.devices();
		}

		/// <summary>
		/// Fetches a device the login does not control, with its lines, into the device map (a
		/// right of a login that can control any device); null when the CTI Manager does not give
		/// it within the CTI request timeout.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual Device fetchDevice(string name)
		{
			singleDeviceFetched = new com.calranex.cti.util.Condition();
			int requestId = sendRequest(new com.calranex.cti.protocol.ProviderGetSingleDeviceAndLinesRequest(nextRequestId(), name));
			waitUntilReceived(requestId, lookupClass("com.calranex.cti.protocol.ProviderGetSingleDeviceAndLinesResponse"));
			if (!singleDeviceFetched.waitTrue(ProviderDeviceConfigurationChanged) || singleDeviceCompleted.requestId != requestId || singleDeviceCompleted.result != 0)
			{
				return null;
			}
			return deviceMap.getDevice(name);
		}

		/// <summary>The lines of every device; none before the provider is open.</summary>
		public virtual java.util.Enumeration EnumerateLines()
		{
			java.util.Vector lines = new java.util.Vector();
			if (deviceMap != null)
			{
				java.util.Enumeration devices = deviceMap.devices();
				while (devices.hasMoreElements())
				{
					java.util.Enumeration deviceLines = ((Device)devices.nextElement()).EnumerateLines();
					while (deviceLines.hasMoreElements())
					{
						lines.addElement(deviceLines.nextElement());
					}
				}
			}
			return lines.elements();
		}

		private Device createDevice(com.calranex.cti.protocol.ProviderDeviceAndLinesInfoEvent info)
		{
			return new Device(this, info.deviceName, info.type, info.allowsRegistration, info.locale, info.encoding, info.visitingDevice, info.protocol, info.altScript, info.ctiControl, info.supportsFeature, info.ipAddressingMode, info.roleOverMode, info.builtInBridgeEnabled, info.deviceControlFlag, info.lineInfo, info.moreLines);
		}

		/// <summary>
		/// Merges the devices gathered during a reopen into the device map: new ones are added,
		/// known ones take their new lines and are opened again if they were open.
		/// </summary>
		private void refreshDeviceMap()
		{
			com.calranex.cti.util.Iterator gathered = gatheredDevices.elements();
			while (gathered.hasMoreElements())
			{
				com.calranex.cti.protocol.ProviderDeviceAndLinesInfoEvent info = (com.calranex.cti.protocol.ProviderDeviceAndLinesInfoEvent)gathered.nextElement();
				Device known = deviceMap.getDevice(info.deviceName);
				if (known == null)
				{
					deviceMap.addDevice(createDevice(info));
				}
				else
				{
					known.updateLineInfo(info.lineInfo, info.moreLines);
					if (known.isOpen())
					{
						known.ReOpen();
					}
				}
			}
		}

		/// <summary>
		/// The right to control any device was lost on a reopen: the devices added for it (those
		/// created dynamically) are closed and dropped.
		/// </summary>
		private void handleSuperProviderRemoval()
		{
			java.util.Vector removed = new java.util.Vector();
			java.util.Enumeration devices = deviceMap.devices();
			while (devices.hasMoreElements())
			{
				Device device = (Device)devices.nextElement();
				if (device.isCreatedDynamically())
				{
					removed.addElement(device);
				}
			}
			for (int i = 0; i < removed.size(); i++)
			{
				Device device = (Device)removed.elementAt(i);
				if (device.isOpen())
				{
					device.closed(DEVICECLOSEREASON.DEVICE_REMOVED);
				}
				deviceMap.removeDevice(device);
			}
		}

		/// <summary>Feature-activation registrations do not outlive the session they were made in.</summary>
		private void FeatureActivationUnRegistered()
		{
			if (zz.ctiImplDebugTraceEnabled())
			{
				zz.ctiImplDebugTrace(new java.lang.StringBuffer().append(this).append(" reopened: feature activation is no longer registered").toString());
			}
		}

		/// <summary>The right to monitor park numbers was lost: the park lines are dropped.</summary>
		private void CloseParkDns()
		{
			zi.clear();
		}

		/// <summary>The park lines, made when the provider opened.</summary>
		private java.util.Enumeration EnumerateParkDns()
		{
			return zi.keys();
		}

		private void fireProviderCapabilityChangedToApp(ProviderCapability capability)
		{
			ze.ProviderCapabilityChanged(capability);
		}

		/// <summary>Closes a device the application removes, and drops it from the device map.</summary>
		private void closeAndRemoveDevice(string str)
		{
			Device device = deviceMap.getDevice(str);
			if (device.isOpen())
			{
				device.Close();
			}
			deviceMap.removeDevice(device);
		}

		/// <summary>Remote destinations as the application sees them; null for none.</summary>
		private CCNRemoteDestinationInfo[] toCCNRemoteDestinationInfo(com.calranex.cti.protocol.RemoteDestinationInfo[] remoteDestinationsInfo)
		{
			if (remoteDestinationsInfo == null || remoteDestinationsInfo.Length == 0)
			{
				return null;
			}
			CCNRemoteDestinationInfo[] result = new CCNRemoteDestinationInfo[remoteDestinationsInfo.Length];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = new CCNRemoteDestinationInfo();
			}
			return result;
		}
	}
}
