/*
 * Opens a provider session with a server and brings it into service. tryOpen takes the next host
 * from a rotating list in nextServer and connects over plain TCP or TLS. For TLS, createSSLSocket
 * connects and shakes hands, with the protocol list trimmed by supportedProtocols. tryOpen then
 * starts the event and receive threads and runs init, credential encryption, open, capabilities
 * and the full device-and-line fetch, each matched to its reply by ids from nextRequestId. Fresh
 * Condition objects (openCompleted, devicesFetched) are waited on with a limit between steps.
 * Failures leave as CCNException, and logApplicationException writes stack traces to the debug
 * trace.
 */
namespace com.calranex.cti.client.implementation {
    public partial class Provider : java.lang.Object, MessageHandler, ICCNProvider, CallOwner, com.calranex.ccm.security.IAsymEncLogger {
        /// <summary>
        /// The Synchronized option locks this instance for the whole call, so two tryOpen calls on
        /// one provider run one after another, including their blocking waits for server replies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
                "com.calranex.cti.client.CCNException"})]
        public void tryOpen() {
            java.net.InetAddress address;
            java.net.InetSocketAddress socketAddress;
            com.calranex.cti.util.Version version;
            string versionString;
            com.calranex.cti.protocol.ProviderInitResponse initResponse;
            com.calranex.cti.protocol.ProviderOpenResponse openResponse;
            // Every exception raised in the steps below reaches the catch at the end, which either
            // rethrows it or turns it into a CCNException, so callers only see that type for
            // mapped failures.
            try {
                // A new Condition is made on each attempt, so an open-completed signal left over
                // from an earlier attempt cannot satisfy the wait further down.
                yn = new com.calranex.cti.util.Token();
                openCompleted = new com.calranex.cti.util.Condition();
                yp = false;
                ys = nextServer();
                // The host is resolved before either connect path runs, so a name that cannot be
                // resolved fails here for both plain and TLS connections; only the plain path uses
                // the resolved address.
                address = java.net.InetAddress.getByName(ys);
                // When callingPartyInfo is true the connection goes through createSSLSocket, which
                // connects to the TLS port and finishes the handshake itself; otherwise a plain
                // socket connects to WELL_KNOWN_SERVER_PORT.
                if (callingPartyInfo) {
                    if (zz.ctiImplDebugTraceEnabled()) {
                        zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(
                                                 " Trying to create TLS/SSL socket connection to ").append(ys).toString());
                    }
                    socket = createSSLSocket(ys);
                } else {
                    if (zz.ctiImplDebugTraceEnabled()) {
                        zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(
                                                 " Trying to create normal socket connection to ").append(ys).toString());
                    }
                    // Zero means connect with no explicit limit; any other value is taken as
                    // seconds and multiplied by 1000 because connect expects milliseconds, e.g. 5
                    // becomes 5000.
                    if (deviceEMLoginStatusChangeNotify == 0) {
                        socket = new java.net.Socket(address, WELL_KNOWN_SERVER_PORT);
                    } else {
                        socket = new java.net.Socket();
                        socketAddress = new java.net.InetSocketAddress(address, WELL_KNOWN_SERVER_PORT);
                        socket.connect(socketAddress, deviceEMLoginStatusChangeNotify * 1000);
                    }
                }
                // Disables Nagle batching so each small request message is sent at once instead of
                // waiting to be coalesced.
                socket.setTcpNoDelay(true);
                // Builds a label of the form server(appInfo), e.g. host1 with app info App gives
                // "host1(App)"; getAppInfo is virtual, so an override changes this label.
                ProviderDeviceIPAddressChanged = new java.lang.StringBuffer().append(ys).append("(").
                                                     append(getAppInfo()).append(")").toString();
                callingPartyUnicodeDisplayName = 1;
                if (zz.ctiImplDebugTraceEnabled()) {
                    zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(" connected").
                                             toString());
                }
                // altScript is prefixed directly to the server name, with no separator between
                // them.
                associatedInfoChanged = new java.lang.StringBuffer().append(altScript).append(ys).toString();
                // The event thread, response table and both streams all exist before the first
                // sendRequest, and the receive thread is started before it too, so the reply to
                // the init request has a reader when it arrives.
                eventThread = new EventThread(this);
                eventThread.start();
                zc = new ResponseTable(this, zz.errorOut);
                receiveThread = new ReceiveThread(new com.calranex.cti.protocol.MessageInputStream(socket.getInputStream()), this, this);
                outputStream = new com.calranex.cti.protocol.MessageOutputStream(socket.getOutputStream());
                // The output stream is flushed right after it is wrapped and before the receive
                // thread starts, so nothing is left buffered when the first request is written.
                outputStream.flush();
                receiveThread.start();
                zs = true;
                version = new com.calranex.cti.util.Version();
                // Version name and version text are joined with no separator and sent unchanged in
                // both the init and open requests.
                versionString = new java.lang.StringBuffer().append(version.getVersionName()).append(version.toString()).
                                    toString();
                // Each request gets a fresh id, and waitUntilReceived blocks for the matching
                // reply up to the ProviderDeviceConfigurationChanged limit; the reply class is
                // looked up once and then reused from initResponseClass.
                initResponse =
                    (com.calranex.cti.protocol.ProviderInitResponse)
                    waitUntilReceived(sendRequest(new com.calranex.cti.protocol.ProviderInitRequest(nextRequestId(), ys, versionString,
                                                                       ProviderDeviceMultimediaCapabilityChanged,
                                                                       "CalranexJTAPI")),
                      initResponseClass != null
                          ? initResponseClass
                          : (initResponseClass = lookupClass("com.calranex.cti.protocol.ProviderInitResponse")),
                      ProviderDeviceConfigurationChanged);
                // deviceInfo 3 (the mode the TLS trace calls SSO Oauth Token) encrypts a token;
                // every other mode encrypts a password. Both use the certificate and nonce from
                // the init reply together with check, so this must follow the init response.
                if (deviceInfo == 3) {
                    encryptSSO_OauthToken(initResponse.certificate, check, initResponse.nonce);
                } else {
                    encryptPassword(initResponse.certificate, check, initResponse.nonce);
                }
                // Three open variants exist: no deviceId with deviceInfo 3 sends "" and null in
                // the fourth and fifth slots plus deviceInfo; no deviceId otherwise sends yt and
                // yu and 0 for the mode; a deviceId sends "" and null plus the deviceId and
                // deviceInfo.
                if (deviceId == null) {
                    if (deviceInfo == 3) {
                        openResponse =
                            (com.calranex.cti.protocol.ProviderOpenResponse)
                            waitUntilReceived(sendRequest(new com.calranex.cti.protocol.ProviderOpenRequest(nextRequestId(), ys, versionString, "",
                                                                               (byte[]) null,
                                                                               createProviderEventFilter(),
                                                                               ProviderDeviceMultimediaCapabilityChanged,
                                                                               ProviderOutOfService, 0,
                                                                               ProviderInService,
                                                                               "CalranexJTAPI",
                                                                               calledPartyInfo,
                                                                               (string) null, deviceInfo,
                                                                               clear, deviceAppPolicy,
                                                                               deviceConfigChange)),
                              openResponseClass != null
                                  ? openResponseClass
                                  : (openResponseClass =
                                         lookupClass("com.calranex.cti.protocol.ProviderOpenResponse")),
                              ProviderDeviceConfigurationChanged);
                    } else {
                        openResponse =
                            (com.calranex.cti.protocol.ProviderOpenResponse)
                            waitUntilReceived(sendRequest(new com.calranex.cti.protocol.ProviderOpenRequest(nextRequestId(), ys, versionString, yt, yu,
                                                                               createProviderEventFilter(),
                                                                               ProviderDeviceMultimediaCapabilityChanged,
                                                                               ProviderOutOfService, 0,
                                                                               ProviderInService,
                                                                               "CalranexJTAPI",
                                                                               calledPartyInfo,
                                                                               (string) null, 0, clear,
                                                                               deviceAppPolicy,
                                                                               deviceConfigChange)),
                              openResponseClass != null
                                  ? openResponseClass
                                  : (openResponseClass =
                                         lookupClass("com.calranex.cti.protocol.ProviderOpenResponse")),
                              ProviderDeviceConfigurationChanged);
                    }
                } else {
                    // With a deviceId, deviceInfo 2 is only accepted over TLS; on a plain
                    // connection the attempt fails here before any open request is sent.
                    if (deviceInfo == 2 && !callingPartyInfo) {
                        throw new CCNException(-1932787400);
                    }
                    openResponse =
                        (com.calranex.cti.protocol.ProviderOpenResponse)
                        waitUntilReceived(sendRequest(new com.calranex.cti.protocol.ProviderOpenRequest(nextRequestId(), ys, versionString, "",
                                                                           (byte[]) null, createProviderEventFilter(),
                                                                           ProviderDeviceMultimediaCapabilityChanged,
                                                                           ProviderOutOfService, 0,
                                                                           ProviderInService, "CalranexJTAPI",
                                                                           calledPartyInfo, deviceId,
                                                                           deviceInfo, clear, deviceAppPolicy,
                                                                           deviceConfigChange)),
                          openResponseClass != null
                              ? openResponseClass
                              : (openResponseClass =
                                     lookupClass("com.calranex.cti.protocol.ProviderOpenResponse")),
                          ProviderDeviceConfigurationChanged);
                }
                // The condition is false only when the open has already completed with a nonzero
                // reason: not yet completed starts the heartbeats, and completed with reason 0
                // starts them too. In the failed case the threads are skipped and the wait below
                // throws.
                lock (addHandshakeCompletedListener) {
                    if (!openCompleted.test() || openCompleted.test() && openCompletedEvent.reason == 0) {
                        // Both intervals come from the open reply and, per the trace text, are in
                        // seconds; they configure the client heartbeat sender and the server
                        // heartbeat watcher started below.
                        ProviderPickupNotificationRegistrationClosedEvent = openResponse.serverHeartbeat;
                        if (zz.ctiImplDebugTraceEnabled()) {
                            zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(
                                                     " Server response: will send server heartbeat every ").
                                                     append(ProviderPickupNotificationRegistrationClosedEvent).
                                                     append(" seconds").toString());
                        }
                        ReOpen = openResponse.clientHeartbeat;
                        if (zz.ctiImplDebugTraceEnabled()) {
                            zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(
                                                     " Server response: expecting client heartbeat every ").
                                                     append(ReOpen).append(" seconds").toString());
                        }
                        bMonitorCallParkDNs = openResponse.providerId;
                        callID = openResponse.fipsCompliant;
                        // The heartbeat and queue watch threads start only after a usable open
                        // reply, so a refused open never leaves them running.
                        clientHeartbeatThread = new ClientHeartbeatThread(this, ReOpen);
                        clientHeartbeatThread.start();
                        serverHeartbeatWatch = new ServerHeartbeatWatch(this, ProviderPickupNotificationRegistrationClosedEvent);
                        serverHeartbeatWatch.start();
                        queueWatch = new QueueWatchThread(this);
                        queueWatch.start();
                    }
                }
                // waitTrue returns false when the limit passes without the signal, which leads to
                // the timeout exception at the end of this block; a signal with a nonzero reason
                // throws that reason with the server's failure description.
                if (openCompleted.waitTrue(ProviderDeviceConfigurationChanged)) {
                    if (openCompletedEvent.reason == 0) {
                        calledPartyDNInfo = openCompletedEvent.providerInfoString;
                        // yt is replaced only when the completion carries a login name with a
                        // non-null, non-empty display name; otherwise the value used for the open
                        // is kept.
                        if (openCompletedEvent.loginUserName != null &&
                            openCompletedEvent.loginUserName.unicodedisplayName != null &&
                            java.lang.String.instancehelper_length(openCompletedEvent.loginUserName.unicodedisplayName) > 0) {
                            yt = openCompletedEvent.loginUserName.unicodedisplayName;
                        }
                        zz.sendInfoAlarm(calledPartyName, calledPartyPi, ProviderDeviceMultimediaCapabilityChanged);
                        if (zz.ctiImplDebugTraceEnabled()) {
                            zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(
                                                     " connected to CTIManager version ").
                                                     append(openCompletedEvent.providerInfoString).toString());
                        }
                        // The capabilities reply is awaited with zq as its wait argument, not
                        // ProviderDeviceConfigurationChanged as the earlier requests use.
                        com.calranex.cti.protocol.ProviderGetCapabilitiesResponse capabilitiesResponse =
                            (com.calranex.cti.protocol.ProviderGetCapabilitiesResponse)
                            waitUntilReceived(sendRequest(new com.calranex.cti.protocol.ProviderGetCapabilitiesRequest(nextRequestId())),
                              capabilitiesResponseClass != null
                                  ? capabilitiesResponseClass
                                  : (capabilitiesResponseClass =
                                         lookupClass("com.calranex.cti.protocol.ProviderGetCapabilitiesResponse")),
                              zq);
                        allowCallMonitoring = capabilitiesResponse.providerCapabilitiesInfo;
                        // capabilityMask stays 0 when zr is true, so the bit tests further on only
                        // depend on updateCapabilities when zr is false. With zr true, park DNs
                        // are created whenever calledParty is set.
                        int capabilityMask = 0;
                        // With zr set, capability values are copied from the reply into provider
                        // fields as assigned here, and the trace lines report them under the
                        // labels shown; otherwise updateCapabilities supplies the mask.
                        if (zr) {
                            allowCallRecording = allowCallMonitoring.controlAnyDevice;
                            calledParty = openCompletedEvent.bMonitorCallParkDNs;
                            deviceConfigChangeNotify = allowCallMonitoring.modifyCallingParty;
                            deviceControlFlagBitMask = allowCallMonitoring.allowCallRecording;
                            deviceConfigInfo_V2 = allowCallMonitoring.allowCallMonitoring;
                            callingPartyNamePi = allowCallMonitoring.canSupportIPv6;
                            zw = allowCallMonitoring.canAutoPickup;
                            canAppControlDevice = allowCallMonitoring.providerCapabilityMask;
                            if (zz.ctiImplDebugTraceEnabled()) {
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append(" CanControlAnyDevice: can control any device = ").
                                                         append(allowCallRecording).toString());
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append(" MonitorParkDN:  can Park = ").
                                                         append(calledParty).toString());
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append(" CallingPartyModification: can Modify CgPn = ").
                                                         append(deviceConfigChangeNotify).toString());
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append(" CanRecord = ").append(deviceControlFlagBitMask).
                                                         toString());
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append(" CanMonitor= ").append(deviceConfigInfo_V2).
                                                         toString());
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append(" CanSupportIPv6 = ").append(callingPartyNamePi).
                                                         toString());
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append(" CanSupportConnectedTransferConference = ").
                                                         append(canSupportConnectedTransferConference()).
                                                         toString());
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append(" CanObserveTerminalsWithRollOverMode = ").
                                                         append(canObserveTerminalsWithRollOverMode()).
                                                         toString());
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append(" CanAutoPickup = ").append(zw).toString());
                            }
                        } else {
                            capabilityMask = updateCapabilities();
                        }
                        // Park DNs are created only when calledParty is true and the
                        // PARKDNMONITORCHANGED bit is clear in the mask; a set bit skips creation.
                        if (calledParty && (capabilityMask & PROVIDERUSERNOTIFYTYPE.PARKDNMONITORCHANGED) == 0) {
                            CreateParkDns();
                        }
                        if (zh != null) {
                            OpenParkDns(zh);
                        }
                        // Each stored pickup group has its alert registered again on this
                        // connection, using its number and partition.
                        if (zu != null && !zu.isEmpty()) {
                            com.calranex.cti.util.Iterator pickupGroups = zu.elements();
                            while (pickupGroups.hasMoreElements()) {
                                CCNPickupGroup pickupGroup = (CCNPickupGroup) pickupGroups.nextElement();
                                registerPickupAlert(pickupGroup.pickupGroupNumber, pickupGroup.pickupGroupPartition);
                            }
                        }
                        // Events kept before the open finished are replayed in stored order
                        // through handleProviderEvent, then the list is emptied so a later open
                        // does not replay them a second time.
                        com.calranex.cti.util.Iterator storedEvents = keptEvents.elements();
                        while (storedEvents.hasMoreElements()) {
                            com.calranex.cti.protocol.ProviderEvent storedEvent =
                                (com.calranex.cti.protocol.ProviderEvent) storedEvents.nextElement();
                            zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this)
                                                     .append("handling stored Reg and UnReg event ").toString());
                            handleProviderEvent(storedEvent);
                        }
                        keptEvents.removeAllElements();
                        // When clientHeartbeat is set, a new gatheredDevices vector is made to
                        // collect devices during the fetch; it is used and released after a
                        // successful fetch.
                        if (clientHeartbeat) {
                            gatheredDevices = new com.calranex.cti.util.VectorLight();
                        }
                        // A fresh condition is created before the request goes out, so only a
                        // completion signalled for this fetch can satisfy the wait below.
                        devicesFetched = new com.calranex.cti.util.Condition();
                        try {
                            // The request id is kept in controlAnyDevice so the completion event
                            // can be matched to this request in the success check below.
                            controlAnyDevice = nextRequestId();
                            waitUntilReceived(sendRequest(new com.calranex.cti.protocol.ProviderGetAllDevicesAndLinesRequest(controlAnyDevice)),
                              allDevicesResponseClass != null
                                  ? allDevicesResponseClass
                                  : (allDevicesResponseClass =
                                         lookupClass("com.calranex.cti.protocol.ProviderGetAllDevicesAndLinesResponse")));
                        } catch (CCNException ccnException) {
                            if (zz.ctiImplDebugTraceEnabled()) {
                                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                         append("Error encountered: ").
                                                         append(ccnException.getHResult()).toString());
                            }
                        }
                        if (devicesFetched != null) {
                            devicesFetched.waitTrue(ProviderDeviceConfigurationChanged);
                        }
                        // After the wait, an unset condition means no completion arrived within
                        // the limit, and the attempt fails with a timeout CCNException.
                        if (!devicesFetched.test()) {
                            zz.ctiImplDebugTrace("Timeout waiting for ProviderGetAllDevicesAndLinesCompletedEvent!");
                            throw new CCNException(-1932787711,
                                                   "Timed Out while waiting for ProviderGetAllDevicesAndLinesCompletedEvent");
                        }
                        // A completion with a nonzero result fails the open, and that result is
                        // used directly as the CCNException code.
                        if (devicesFetchedEvent.result != 0) {
                            zz.ctiImplDebugTrace(new java.lang.StringBuffer().append(
                                                     "ProviderGetAllDevicesAndLinesCompletedEvent received with error! : ").
                                                     append(devicesFetchedEvent.result).toString());
                            throw new CCNException(devicesFetchedEvent.result,
                                                   "ProviderGetAllDevicesAndLinesCompletedEvent received with error!");
                        }
                        if (zz.ctiImplDebugTraceEnabled()) {
                            zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                     append("Handling ").append(failedDevices.size()).
                                                     append(" failed devices ... ").toString());
                        }
                        // Each pass requests the first entry of failedDevices and adds one to
                        // ctiDebugTrace. Nothing in this loop removes that entry, so a device that
                        // stays listed is retried until ctiDebugTrace passes ctiDebugTraceEnabled.
                        // Starting at 1 with a bound of 3 gives at most three requests.
                        if (failedDevices.size() > 0) {
                            while (failedDevices.size() > 0 && ctiDebugTrace <= ctiDebugTraceEnabled) {
                                string failedDevice = (string) failedDevices.firstElement();
                                ctiDebugTrace++;
                                try {
                                    waitUntilReceived(sendRequest(new com.calranex.cti.protocol.ProviderGetSingleDeviceAndLinesRequest(nextRequestId(), failedDevice)),
                                      singleDeviceResponseClass != null
                                          ? singleDeviceResponseClass
                                          : (singleDeviceResponseClass = lookupClass("com.calranex.cti.protocol.ProviderGetSingleDeviceAndLinesResponse")));
                                } catch (CCNException ccnException) {
                                    // A failed retry is only traced, and the loop moves on to its
                                    // next pass.
                                    int errorCode = ccnException.getHResult();
                                    if (zz.ctiImplDebugTraceEnabled()) {
                                        zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                                 append("Error with device: ").append(failedDevice).
                                                                 append(" with error: ").append(errorCode).
                                                                 toString());
                                    }
                                }
                            }
                        }
                        // Success needs the condition set, result 0, the completion's requestId
                        // equal to the id sent for this fetch, and controlModeBitMap false;
                        // anything else clears failedDevices and throws.
                        if (devicesFetched.test() && devicesFetchedEvent.result == 0 &&
                            devicesFetchedEvent.requestId == controlAnyDevice && !controlModeBitMap) {
                            close = false;
                            // Gathered devices are applied through refreshDeviceMap only when at
                            // least one was collected; the vector is then cleared and released
                            // either way.
                            if (clientHeartbeat && gatheredDevices.size() > 0) {
                                refreshDeviceMap();
                                gatheredDevices.removeAllElements();
                                gatheredDevices = null;
                            }
                            clientHeartbeat = false;
                            // ctiDebugTrace goes back to 1 so the next failed-device loop counts
                            // its retries from the start again.
                            ctiDebugTrace = 1;
                            activeIPAddrMode = true;
                            ze.ProviderInService();
                            if (failedDevices.size() > 0) {
                                failedDevices.removeAllElements();
                                failedDevices = null;
                            }
                        } else {
                            // failedDevices is emptied and released before throwing, so a later
                            // attempt does not retry devices from this one.
                            if (failedDevices.size() > 0) {
                                failedDevices.removeAllElements();
                                failedDevices = null;
                            }
                            throw new CCNException(-1932787711, "Error in retrieving device and line info");
                        }
                        // Without zr, the super-provider removal runs only when allowCallRecording
                        // is false and the SUPERPROVIDERCHANGED bit is set in the mask from
                        // updateCapabilities; FeatureActivationUnRegistered runs in every zr-false
                        // case.
                        if (!zr) {
                            if (!allowCallRecording && (capabilityMask & PROVIDERUSERNOTIFYTYPE.SUPERPROVIDERCHANGED) != 0) {
                                handleSuperProviderRemoval();
                            }
                            FeatureActivationUnRegistered();
                        }
                    } else {
                        throw new CCNException(openCompletedEvent.reason, openCompletedEvent.failureDescription);
                    }
                } else {
                    throw new CCNException(-1932787711, "Timed Out while waiting for ProverOpenCompletedEvent");
                }
            } catch (System.Exception exception) {
                // The caught exception is mapped to its Java form and reported through
                // ThrowableHandler.check before any decision is made about which exception the
                // caller receives.
                System.Exception failure =
                    IKVM.Runtime.ByteCodeHelper.MapException<System.Exception>(exception,
                                                                               IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                com.calranex.cti.util.ThrowableHandler.check(toString(), failure, zz.errorOut);
                if (failure is CCNException) {
                    // This one code is traced and rethrown as a new CCNException carrying only the
                    // code, without calling sessionEnded; every other CCNException ends the
                    // session first and is rethrown as caught.
                    if (((CCNException) failure).getHResult() == -1932787515) {
                        if (zz.ctiImplDebugTraceEnabled()) {
                            zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).
                                                     append(" Provider.tryOpen () Failure ").
                                                     append(java.lang.Throwable.instancehelper_toString(failure)).
                                                     toString());
                        }
                        throw new CCNException(-1932787515);
                    }
                    sessionEnded(this);
                    throw;
                }
                string message = java.lang.Throwable.instancehelper_getMessage(failure);
                // Other exceptions become CCNException -559038737. The two keystore decoding
                // messages get explanatory text instead, and every other case keeps the original
                // message.
                if ("Invalid keystore format".Equals(message) || "Error decoding PKCS 12 input.".Equals(message)) {
                    throw new CCNException(-559038737,
                                           "Invalid keystore format. Please ensure the FIPS mode being used to open the provider is the same as was used to download the certificates.");
                }
                throw new CCNException(-559038737, message);
            }
        }

        /// <summary>
        /// Used by createSSLSocket for connection failures; the stack trace is written only when
        /// the debug trace is enabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void logApplicationException(System.Exception t) {
            com.calranex.cti.util.ThrowableHandler.check(toString(), t, zz.errorOut);
            if (zz.ctiImplDebugTraceEnabled()) {
                // The stack trace is printed into an in-memory buffer; closing the writer flushes
                // it, so the bytes are complete before they become the trace text.
                java.io.ByteArrayOutputStream stackTraceBytes = new java.io.ByteArrayOutputStream();
                java.io.PrintWriter stackTraceWriter = new java.io.PrintWriter(stackTraceBytes);
                java.lang.Throwable.instancehelper_printStackTrace(t, stackTraceWriter);
                stackTraceWriter.close();
                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(" caught ").
                                         append((object) t).append("\n").
                                         append(java.lang.String.newhelper(stackTraceBytes.toByteArray())).
                                         toString());
            }
        }

        /// <summary>
        /// Returns null when yq is null or empty; otherwise it returns yq at deviceInfoDynamic and
        /// advances that index round-robin.
        /// </summary>
        private string nextServer() {
            if (yq == null || yq.Length == 0) {
                return null;
            }
            // When deviceInfoStatic is set, the index steps back one, wrapping from 0 to the last
            // slot, and the flag is cleared, so this call returns the same server as the previous
            // call. With three servers after yq[0] was returned, the index goes from 1 back to 0
            // and yq[0] is returned again.
            if (deviceInfoStatic) {
                if (deviceInfoDynamic == 0) {
                    deviceInfoDynamic = yq.Length - 1;
                } else {
                    deviceInfoDynamic--;
                }
                deviceInfoStatic = false;
            }
            string server = yq[deviceInfoDynamic];
            // With a single server the index is never moved and stays 0, so the same host is
            // returned on every call.
            if (yq.Length > 1) {
                deviceInfoDynamic = (deviceInfoDynamic + 1) % yq.Length;
            }
            return server;
        }

        /// <summary>
        /// Connects a TLS socket to WELL_KNONW_TLS_SERVER_PORT on the given host and completes the
        /// handshake before returning it; deviceInfo picks both the trace text and the factory
        /// used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
                "java.io.IOException"})]
        public java.net.Socket createSSLSocket(string str) {
            if (deviceInfo == 2) {
                if (zz.ctiImplDebugTraceEnabled()) {
                    zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(
                                             "Provider.createSSLSocket: creating SSLSocket for SSO Cookie").
                                             toString());
                }
            } else if (deviceInfo == 3) {
                if (zz.ctiImplDebugTraceEnabled()) {
                    zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(
                                             "Provider.createSSLSocket: creating SSLSocket for SSO Oauth Token").
                                             toString());
                }
            } else if (zz.ctiImplDebugTraceEnabled()) {
                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(
                                         "Provider.createSSLSocket: creating SSLSocket with UserName=").
                                         append(yt).append(" InstanceID=").append(callingPartyLocale).
                                         append(" CAPFServer=").append(calledPartyUnicodeDisplayName).
                                         append(" certificatePath=").append(callingPartyDNInfo).toString());
            }
            javax.net.ssl.SSLSocket sslSocket = null;
            java.lang.StringBuffer factoryLog = new java.lang.StringBuffer();
            javax.net.ssl.SSLSocketFactory socketFactory;
            // Modes 2 and 3 build the factory from callingPartyName, check and two further values.
            // Every other mode also passes callingPartyDNInfo, calledPartyUnicodeDisplayName, yt
            // and callingPartyLocale, which the trace above labels as certificate path, server,
            // user name and instance.
            if (deviceInfo == 2 || deviceInfo == 3) {
                socketFactory = JTAPISSLSocketFactory.getFactoryInstance(callingPartyName, factoryLog, check,
                                                                         daysUntilPasswordExpiry, currentThread);
            } else {
                socketFactory = JTAPISSLSocketFactory.getFactoryInstance(callingPartyDNInfo, callingPartyName,
                                                                         calledPartyUnicodeDisplayName, yt,
                                                                         callingPartyLocale, factoryLog, check);
            }
            // factoryLog collects messages from factory creation, and they are written to the
            // trace in one line only when the debug trace is enabled.
            if (zz.ctiImplDebugTraceEnabled()) {
                zz.ctiImplDebugTrace(new java.lang.StringBuffer().append((object) this).append(factoryLog.toString()).
                                         toString());
            }
            try {
                // The preferred protocol list is narrowed to what the socket supports before use,
                // and only the single listed cipher suite is enabled.
                string[] protocols = new string[]{"TLSv1.2", "TLSv1.1", "TLSv1"};
                string[] cipherSuites = new string[]{"TLS_RSA_WITH_AES_128_CBC_SHA"};
                sslSocket = (javax.net.ssl.SSLSocket) ((javax.net.SocketFactory) socketFactory).createSocket();
                java.net.InetSocketAddress socketAddress = new java.net.InetSocketAddress(str, WELL_KNONW_TLS_SERVER_PORT);
                // Uses the same connect limit rule as the plain path: 0 means no explicit limit,
                // and any other value is seconds times 1000.
                if (deviceEMLoginStatusChangeNotify == 0) {
                    ((java.net.Socket) sslSocket).connect(socketAddress);
                } else {
                    ((java.net.Socket) sslSocket).connect(socketAddress, deviceEMLoginStatusChangeNotify * 1000);
                }
                // The listener is attached before startHandshake so it is registered by the time
                // the handshake finishes.
                JTAPITLSHandshakeCompletedListener handshakeListener = new JTAPITLSHandshakeCompletedListener(zz);
                sslSocket.addHandshakeCompletedListener((javax.net.ssl.HandshakeCompletedListener) handshakeListener);
                sslSocket.setEnabledProtocols(supportedProtocols(sslSocket, protocols));
                sslSocket.setEnabledCipherSuites(cipherSuites);
                // Client authentication is required, and the handshake is started explicitly so
                // certificate or protocol failures surface inside this try rather than on the
                // first read or write.
                sslSocket.setNeedClientAuth(true);
                sslSocket.startHandshake();
            } catch (System.Exception exception) {
                // If mapping yields no Java exception, the original is rethrown without logging;
                // otherwise it is traced, logged with its stack, the half-open socket is closed,
                // and the exception is rethrown to tryOpen.
                java.lang.Exception failure =
                    IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(exception,
                                                                                  IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((object) failure == null) {
                    throw;
                }
                zz.errorTrace(new java.lang.StringBuffer().append((object) this).
                                  append("provider.createSSLSocket: Caught exception while creating  socket").
                                  append((object) failure).toString());
                logApplicationException(failure);
                if (sslSocket != null) {
                    ((java.net.Socket) sslSocket).close();
                }
                throw;
            }
            return sslSocket;
        }

        /// <summary>
        /// Keeps the preferred protocols the socket also supports, in preferred order. With
        /// supported {TLSv1.2, TLSv1.3} and preferred {TLSv1.2, TLSv1.1, TLSv1}, the result is
        /// {TLSv1.2}.
        /// </summary>
        private static string[] supportedProtocols(javax.net.ssl.SSLSocket socket, string[] preferred) {
            string[] supported = socket.getSupportedProtocols();
            System.Collections.Generic.List<string> enabled = new System.Collections.Generic.List<string>();
            foreach (string protocol in preferred) {
                if (supported != null && System.Array.IndexOf(supported, protocol) >= 0) {
                    enabled.Add(protocol);
                }
            }
            // When supported is null or shares nothing with the list, the preferred list is
            // returned unchanged rather than an empty array.
            return enabled.Count > 0 ? enabled.ToArray() : preferred;
        }

        /// <summary>
        /// Virtual, so an override changes the server label built in tryOpen; the init and open
        /// requests pass the ProviderDeviceMultimediaCapabilityChanged field directly and are not
        /// affected by it.
        /// </summary>
        public virtual string getAppInfo() {
            return ProviderDeviceMultimediaCapabilityChanged;
        }

        /// <summary>
        /// Every request in tryOpen takes its id from here; the device fetch keeps its id in
        /// controlAnyDevice so the completion can be matched to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int nextRequestId() {
            return zp.getSequenceNumber();
        }
    }
}
