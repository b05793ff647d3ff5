/*
 * Turns call-level notifications for one call into queued events and connection updates. These
 * cover privacy and call-select changes, conference membership, DTMF completion, media streams,
 * monitoring, announcements, recording failure, barge and remote addresses. Handlers share lookup
 * tables built in the constructor: crv maps a device name joined to an address name onto a
 * terminal connection, crt maps an address to its connection, and cru maps a connection back to
 * its address. Most handlers look up the terminal connection, append an event to the crw queue,
 * then call deliverQueuedEvents. conferenceChanged compares each event sequence with D so that
 * most of its branches skip repeats.
 */
using com.calranex.cti.client;
using com.calranex.cti.util;
using com.calranex.jtapi.extensions;
using java.lang;
using java.util;
using javax.telephony;

namespace com.calranex.jtapi
{
    public sealed partial class CallManager : java.lang.Object
    {
        /// <summary>
        /// Handles a privacy change on a call. It queues a privacy-changed event and then pushes
        /// terminal connection state based on privacy, presentability, call state and whether the
        /// call is in use remotely. If no terminal connection is registered for this device and
        /// address, nothing is queued, but deliverQueuedEvents still runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void privacyChanged(AddressImpl address, ICCNCall call, string callingParty, string calledParty, string originalCalledParty, string lastRedirectingParty, int reason, bool callingPartyPresentable, bool calledPartyPresentable, bool originalCalledPartyPresentable, bool lastRedirectingPartyPresentable, string callingPartyName, string calledPartyName, int callingPartyPI, int calledPartyPI, string originalCalledPartyName, string lastRedirectingPartyName, string modifiedCallingParty)
        {
            // The key is the device name followed directly by the address name with no separator.
            // For example, device "A1" with address "23" and device "A12" with address "3" both
            // give the key "A123".
            TerminalConnectionImpl terminalConnectionImpl = (TerminalConnectionImpl)crv.get(
                                                                                        (new StringBuffer()).append(call.getDeviceName()).append(address.getName()).toString());
            // Looked up by address alone. It may be null and is passed on as is to the state and
            // trace helpers below.
            ConnectionImpl connectionImpl = (ConnectionImpl)crt.get(address);
            if (terminalConnectionImpl != null)
            {
                terminalConnectionImpl.Z(call);
                EventVector eventvector = crw;
                // EnsureLoaded is invoked on the event type before it is constructed. Most event
                // constructions in this file follow this pattern, but the media stream, monitor
                // and recording events are built without it.
                CalranexTermConnPrivacyChangedEvImpl.EnsureLoaded();
                eventvector.addElement(
                    new CalranexTermConnPrivacyChangedEvImpl(terminalConnectionImpl, 100, 100,
                        getCallPresentable(reason)));
                // Presentability becomes 1 or 0 only to be compared with 0. A value of 0 means the
                // call info reports the call as not presentable.
                int callPresentable = call.getCallInfo().getCallPresentable() ? 1 : 0;
                // The trace value is 101 when privacy is on or the call is not presentable. In
                // state 10 it is 101 when the call is in use remotely; otherwise state 67 is set
                // first and the trace value is 99. In any other state it is 100. For example,
                // privacy off, presentable, state 10 and not in use remotely gives 67 and then 99.
                if (call.isPrivacyOn() || callPresentable == 0)
                {
                    ctiDebugTrace(address, call, 101, 100, 0, callControlCause(0), connectionImpl, terminalConnectionImpl, reason);
                }
                else if (call.getState() == 10)
                {
                    if (call.isRemoteInUse())
                    {
                        ctiDebugTrace(address, call, 101, 100, 0, callControlCause(0), connectionImpl, terminalConnectionImpl, reason);
                    }
                    else
                    {
                        // The terminal connection state is set before the trace call with 99, so
                        // 67 is already in place when that call runs.
                        setTerminalConnectionState(address, call, 67, 100, 0, connectionImpl, terminalConnectionImpl, reason);
                        ctiDebugTrace(address, call, 99, 100, 0, callControlCause(0), connectionImpl, terminalConnectionImpl, reason);
                    }
                }
                else
                {
                    ctiDebugTrace(address, call, 100, 100, 0, callControlCause(0), connectionImpl, terminalConnectionImpl, reason);
                }
            }
            deliverQueuedEvents();
        }
        
        /// <summary>
        /// Handles a call-select change in the same way as privacyChanged: it queues a
        /// select-changed event, then sets state and traces according to call state and select
        /// status. The trace cause comes from callControlCauseForReason(100, reason) rather than
        /// callControlCause(0), and deliverQueuedEvents runs even when no terminal connection is
        /// found.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void callSelectChanged(AddressImpl address, ICCNCall call, string callingParty, string calledParty, string originalCalledParty, string lastRedirectingParty, int reason, bool callingPartyPresentable, bool calledPartyPresentable, bool originalCalledPartyPresentable, bool lastRedirectingPartyPresentable, string callingPartyName, string calledPartyName, int callingPartyPI, int calledPartyPI, string originalCalledPartyName, string lastRedirectingPartyName, string modifiedCallingParty)
        {
            TerminalConnectionImpl terminalConnectionImpl = (TerminalConnectionImpl)crv.get(
                                                                                        (new StringBuffer()).append(call.getDeviceName()).append(address.getName()).toString());
            ConnectionImpl connectionImpl = (ConnectionImpl)crt.get(address);
            // Worked out before the null check, so it is computed even when no terminal connection
            // exists. It is the cause for every trace call in this method.
            int callId = callControlCauseForReason(100, reason);
            if (terminalConnectionImpl != null)
            {
                terminalConnectionImpl.Z(call);
                EventVector eventvector = crw;
                CalranexTermConnSelectChangedEvImpl.EnsureLoaded();
                eventvector.addElement(
                    new CalranexTermConnSelectChangedEvImpl(terminalConnectionImpl, 100, 100,
                        getCallPresentable(reason)));
                int callPresentable = call.getCallInfo().getCallPresentable() ? 1 : 0;
                // In state 10, select status 2, privacy on or a non-presentable call sets state 66
                // and traces 101. Select status 0 sets state 67 and traces 99. Any other status
                // adds nothing beyond the queued event; for example, state 10, status 1, privacy
                // off and presentable.
                if (call.getState() == 10)
                {
                    if (call.getCallSelectStatus() == 2 || call.isPrivacyOn() || callPresentable == 0)
                    {
                        setTerminalConnectionState(address, call, 66, 100, 0, connectionImpl, terminalConnectionImpl, reason);
                        ctiDebugTrace(address, call, 101, 100, 0, callId, connectionImpl, terminalConnectionImpl, reason);
                    }
                    else if (call.getCallSelectStatus() == 0)
                    {
                        setTerminalConnectionState(address, call, 67, 100, 0, connectionImpl, terminalConnectionImpl, reason);
                        ctiDebugTrace(address, call, 99, 100, 0, callId, connectionImpl, terminalConnectionImpl, reason);
                    }
                }
                else if (call.isRemoteInUse())
                {
                    if (call.getCallSelectStatus() == 2 || call.isPrivacyOn() || callPresentable == 0)
                    {
                        ctiDebugTrace(address, call, 101, 100, 0, callId, connectionImpl, terminalConnectionImpl, reason);
                    }
                    else
                    {
                        ctiDebugTrace(address, call, 100, 100, 0, callId, connectionImpl, terminalConnectionImpl, reason);
                    }
                }
            }
            deliverQueuedEvents();
        }
        
        /// <summary>
        /// Routes a conference change by reason and changeType. Reason 9 with changeType 1 adds
        /// conference parties. Reason 2 with changeType 1 adds transfer parties and marks the
        /// transfer ended. The joined-reason set adds joined parties. The remaining cases handle
        /// removal (changeType 2), adding a single participant (changeType 3) or a general party
        /// refresh. Reason 20, and reason 2 with changeType 2, do nothing beyond setting the bridge
        /// id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void conferenceChanged(ICCNCall call, AddressImpl address, int eventSequence, CCNGlobalCallID globalCallId, int changeType, JTAPICCNParticipantInfo participant, JTAPICCNParticipantInfo[] participants, JTAPICCNParticipantInfo controller, int reason, JTAPICCNParticipantInfo primaryParticipant, string conferenceId, string bridgeId, string bridgeDeviceName, bool conferenceFlag, string bridgeCallId)
        {
            int conferenceFlagValue = conferenceFlag ? 1 : 0;
            // Runs first, whatever the reason and changeType, including the cases that fall
            // through every branch.
            crr.setLocalConferenceBridgeId(bridgeId, bridgeDeviceName, bridgeCallId);
            if (reason == 9 && changeType == 1)
            {
                crr.setConference(true);
                // csf is set only on the reason 9 path; the other paths leave it unchanged.
                csf = conferenceFlagValue != 0;
                // A null csb only produces a trace. Conference parties are still added below.
                if (csb == null)
                {
                    if (crq.jtapiImplDebugTraceEnabled())
                    {
                        crq.jtapiImplDebugTrace(
                            (new StringBuffer()).append('{').append(crr).append(
                                '}')
                                .append("CallManager:ConferenceStateChangedEv: is received for feature other than conference,ConferenceMgr is NULL !! ")
                                .toString());
                    }
                }
                // Skips a sequence already seen. When it matches, no parties are added, but
                // setConference(true) and csf have already been applied.
                if (D != eventSequence)
                {
                    D = eventSequence;
                    addConferenceParties(call, address, participant, participants, controller, reason);
                }
            }
            else if (reason == 2 && changeType == 1)
            {
                crr.setConference(true);
                if (D != eventSequence)
                {
                    D = eventSequence;
                    // The transfer controller address comes from crz when crz is present and is
                    // null otherwise. setTransferEnded runs only after the parties have been
                    // added.
                    addTransferParties(call, address, participant, participants, crz == null ? null
                            : crz.getTransferControllerAddress());
                    if (crz != null)
                    {
                        crz.setTransferEnded(true);
                    }
                    else if (crq.jtapiImplDebugTraceEnabled())
                    {
                        crq.jtapiImplDebugTrace(
                            (new StringBuffer()).append('{').append(crr).append(
                                '}')
                                .append(
                                    "CallManager:ConferenceStateChangedEv: ERROR or conference chain scenario: Transfer Manager is null")
                                .toString());
                    }
                }
            }
            else if ((reason == 15 || reason == 16 || reason == 10 || 27 == reason || 24 == reason && displayNameCode(participant.name) != null)
                     && changeType == 1)
            {
                // Because && binds tighter than ||, the displayNameCode check applies only
                // to reason 24. Reasons 15, 16, 10 and 27 enter whenever changeType is 1. This
                // branch sets D without checking it first, so repeated sequences are handled
                // again.
                crr.setConference(true);
                D = eventSequence;
                addJoinedParties(call, address, participant, participants, controller, reason);
            }
            else if (!(reason == 2 && changeType == 2) && reason != 20)
            {
                if (changeType == 2)
                {
                    if (D != eventSequence)
                    {
                        D = eventSequence;
                        // The cause defaults to 100. It is 207 for reason 9 when
                        // isMerging is true, and 209 for reason 10.
                        int connectionCause = 100;
                        if (reason == 9 && isMerging())
                        {
                            connectionCause = 207;
                        }
                        else if (reason == 10)
                        {
                            connectionCause = 209;
                        }
                        // Continues only for a non-null participant that differs from this
                        // address: either the numbers differ, or they match and
                        // getCallPtyInfoChg(participant partition, address partition) is false.
                        // For example, address "2000" and participant "2000" proceed only when
                        // that partition check returns false.
                        if (participant != null && (!java.lang.String.instancehelper_equals(address.getName(), participant.number) ||
                            java.lang.String.instancehelper_equals(address.getName(), participant.number) &&
                            !getCallPtyInfoChg(participant.partition, address.getPartition())))
                        {
                            AddressImpl addressImpl;
                            // A null or empty huntMemberDn resolves through partyAddress.
                            // Otherwise the hunt list address is built from the number and
                            // partition.
                            if (participant.huntMemberDn == null
                                || java.lang.String.instancehelper_length(participant.huntMemberDn) == 0)
                            {
                                addressImpl = partyAddress(participant.number, participant.partition, participant.endpointType,
                                    participant.name);
                            }
                            else
                            {
                                addressImpl = huntListAddress(participant.number, participant.partition);
                            }
                            ConnectionImpl connectionImpl = null;
                            // Addresses that pass I() are looked up directly in crt. For the rest,
                            // cru is scanned for a connection whose mapped address equals
                            // addressImpl.
                            if (addressImpl != null && addressImpl.I())
                            {
                                connectionImpl = (ConnectionImpl)crt.get(addressImpl);
                            }
                            else
                            {
                                // The scan does not stop on a match, so when several connections
                                // map to equal addresses, the last one the iterator yields is
                                // kept. Hashtable iteration order is not defined.
                                java.util.Iterator iterator = cru.keySet().iterator();
                                while (iterator.hasNext())
                                {
                                    ConnectionImpl otherConnection = (ConnectionImpl)iterator.next();
                                    AddressImpl otherAddress = (AddressImpl)cru.get(otherConnection);
                                    if (java.lang.Object.instancehelper_equals(otherAddress, addressImpl))
                                    {
                                        connectionImpl = otherConnection;
                                    }
                                }
                            }
                            // URL info is built only when the participant has party DN info with
                            // an unmodified SIP URL; otherwise null is passed on.
                            CalranexUrlInfoImpl calranexUrlInfoImpl = null;
                            if (participant != null && participant.partyDnInfo != null
                                && participant.partyDnInfo.unModifiedsipUrl != null)
                            {
                                calranexUrlInfoImpl = new CalranexUrlInfoImpl(
                                    participant.partyDnInfo.unModifiedsipUrl.host,
                                    participant.partyDnInfo.unModifiedsipUrl.user,
                                    participant.partyDnInfo.unModifiedsipUrl.port,
                                    participant.partyDnInfo.unModifiedsipUrl.transPortType,
                                    participant.partyDnInfo.unModifiedsipUrl.urlType);
                            }
                            // When partyDnInfo is missing, the voice mailbox defaults to null and
                            // the number type to 0.
                            CalranexPartyInfoImpl calranexPartyInfoImpl = new CalranexPartyInfoImpl(
                                calranexUrlInfoImpl, addressImpl, participant.name, participant.unicodeDisplayName, participant.displayNameLocale,
                                participant.numberPI, participant.namePI,
                                participant.partyDnInfo == null ? null : participant.partyDnInfo.getVoiceMailBox(),
                                participant.partyDnInfo == null ? 0 : participant.partyDnInfo.getNumberType(),
                                participant.bridgeParticipantID);
                            if (connectionImpl != null)
                            {
                                // Removes this participant's party info from the connection.
                                // cyn.set() is called only if other party info remains and cyn
                                // exists.
                                connectionImpl.removePartyInfo(
                                    calranexPartyInfoImpl);
                                if (!connectionImpl.isPartyInfoEmpty()
                                    && connectionImpl.cyn != null)
                                {
                                    connectionImpl.cyn.set();
                                }
                            }
                            // For an address that fails I(), a connection is added with the cause
                            // chosen above, but only when no connection was found or it has no
                            // party info left. For example, reason 10 with the last party removed
                            // adds a connection with cause 209.
                            if (addressImpl != null && !addressImpl.I())
                            {
                                if (connectionImpl == null
                                    || connectionImpl.isPartyInfoEmpty())
                                {
                                    addConnection(addressImpl, 1, call, 1, 100, 0,
                                        connectionCause, reason);
                                }
                            }
                            // For a hunt connection, each agent connection has cyn.set() called
                            // when cyn exists. If the agent's address fails I(), a connection is
                            // also added for it with the same cause.
                            if (connectionImpl is CalranexHuntConnection)
                            {
                                CalranexConnection[] agentConnections =
                                    ((CalranexHuntConnection)connectionImpl)
                                        .getAgentConnections();
                                if (agentConnections != null && agentConnections.Length > 0)
                                {
                                    int index = 0;
                                    while (index < agentConnections.Length)
                                    {
                                        // A null entry ends the walk, so agents after the first
                                        // null slot are never visited.
                                        if (agentConnections[index] == null)
                                        {
                                            break;
                                        }
                                        ConnectionImpl agentConnection = (ConnectionImpl)agentConnections[index];
                                        if (agentConnection.cyn != null)
                                        {
                                            agentConnection.cyn.set();
                                        }
                                        if (!((AddressImpl)agentConnection.getAddress()).I())
                                        {
                                            addConnection(
                                                (AddressImpl)agentConnection.getAddress(),
                                                1, call, 1, 100, 0, connectionCause, reason);
                                        }
                                        index++;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (changeType == 3)
                {
                    if (D != eventSequence)
                    {
                        D = eventSequence;
                        AddressImpl participantAddress;
                        if (participant.huntMemberDn == null
                            || java.lang.String.instancehelper_length(participant.huntMemberDn) == 0)
                        {
                            participantAddress = partyAddress(participant.number, participant.partition, participant.endpointType,
                                participant.name);
                        }
                        else
                        {
                            participantAddress = huntListAddress(participant.number, participant.partition);
                        }
                        // Adds a connection only when the address fails I() and
                        // unobservedConnection returns non-null. It uses participant.state with a
                        // fixed cause of 100.
                        if (participantAddress != null && !participantAddress.I())
                        {
                            ConnectionImpl participantConnection = unobservedConnection(participantAddress);
                            if (participantConnection != null)
                            {
                                addConnection(participantAddress, 1, call, participant.state, 100, 0,
                                    100, reason);
                            }
                        }
                    }
                }
                else if (D != eventSequence)
                {
                    // Any other changeType, for reasons not caught above, refreshes the conference
                    // parties once per sequence.
                    D = eventSequence;
                    addConferenceParties(call, address, participant, participants, controller, reason);
                }
            }
        }
        
        /// <summary>
        /// Completes a pending DTMF wait on the call. An errorCode of 0 calls set() on crr.cqn, and
        /// any other value is passed to interrupt(). Without cqn the event is only traced. No event
        /// is queued here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void playDTMFCompleted(ICCNCall call, int reason, int errorCode)
        {
            if (crq.jtapiImplDebugTraceEnabled())
            {
                crq.jtapiImplDebugTrace(
                    ((new StringBuffer()).append('{').append(crr).append(
                        "} Handling playDTMFCompleted event").toString()));
            }
            if (crr.cqn != null)
            {
                if (0 == errorCode)
                {
                    crr.cqn.set();
                }
                else
                {
                    crr.cqn.interrupt(errorCode);
                }
            }
            else if (crq.jtapiImplDebugTraceEnabled())
            {
                crq.jtapiImplDebugTrace(
                    ((new StringBuffer()).append('{').append(crr).append("} DTMFSemaphore not set - ignoring DTMFCompleteEvent")
                        .toString()));
            }
        }
        
        /// <summary>
        /// Refreshes terminal connection state after a party info change, with the reason fixed at
        /// 12. Only calls in use remotely are acted on. State 66 is set, then the trace value is
        /// 101 for select status 2, privacy on or not presentable, and 100 otherwise. No event is
        /// queued and deliverQueuedEvents is not called.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void partyInfoChanged(AddressImpl address, ICCNCall call)
        {
            TerminalConnectionImpl terminalConnectionImpl = (TerminalConnectionImpl)crv.get(
                                                                                        (new StringBuffer()).append(call.getDeviceName()).append(address.getName()).toString());
            ConnectionImpl connectionImpl = (ConnectionImpl)crt.get(address);
            // Read before the terminal connection check, so getCallInfo() is called even when no
            // terminal connection exists.
            int callPresentable = call.getCallInfo().getCallPresentable() ? 1 : 0;
            if (terminalConnectionImpl != null)
            {
                terminalConnectionImpl.Z(call);
                if (call.isRemoteInUse())
                {
                    setTerminalConnectionState(address, call, 66, 100, 0, connectionImpl, terminalConnectionImpl, 12);
                    if (call.getCallSelectStatus() == 2 || call.isPrivacyOn() || callPresentable == 0)
                    {
                        ctiDebugTrace(address, call, 101, 100, 0, callControlCause(0), connectionImpl, terminalConnectionImpl,
                            12);
                    }
                    else
                    {
                        ctiDebugTrace(address, call, 100, 100, 0, callControlCause(0), connectionImpl, terminalConnectionImpl,
                            12);
                    }
                }
            }
        }
        
        /// <summary>
        /// Queues a feature-cancelled event on the call with cause 12. The global call id is
        /// converted through cse.C only when featureCall is non-null; otherwise null is passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void featureCancelled(ICCNCall call, ICCNCall featureCall)
        {
            EventVector eventvector = crw;
            CalranexCallFeatureCancelledEvImpl.EnsureLoaded();
            eventvector.addElement(
                new CalranexCallFeatureCancelledEvImpl(crr, 100, 12, (featureCall != null)
                        ? cse.C(featureCall.getGlobalCallID())
                        : null));
            deliverQueuedEvents();
        }
        
        /// <summary>
        /// Orphan status changes take no action.
        /// </summary>
        internal void orphanStatusChanged(ICCNCall call, int value)
        {
        }
        
        /// <summary>
        /// Queues a media-stream-started event for the terminal connection at this device and
        /// address, then delivers. The lookup result goes into the event without a null check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void mediaStreamStarted(ICCNCall call, javax.telephony.Address address)
        {
            TerminalConnectionImpl terminalConnectionImpl = (TerminalConnectionImpl)crv.get(
                                                                                        (new StringBuffer()).append(call.getDeviceName()).append(address.getName()).toString());
            CalranexMediaStreamStartedEvImpl calranexMediaStreamStartedEvImpl =
                new CalranexMediaStreamStartedEvImpl(terminalConnectionImpl, 100, 100, 44);
            crw.addElement(calranexMediaStreamStartedEvImpl);
            deliverQueuedEvents();
        }
        
        /// <summary>
        /// Same as mediaStreamStarted, except that reason is passed to the event straight after the
        /// terminal connection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void mediaStreamEnded(ICCNCall call, javax.telephony.Address address, int reason)
        {
            TerminalConnectionImpl terminalConnectionImpl = (TerminalConnectionImpl)crv.get(
                                                                                        (new StringBuffer()).append(call.getDeviceName()).append(address.getName()).toString());
            CalranexMediaStreamEndedEvImpl calranexMediaStreamEndedEvImpl =
                new CalranexMediaStreamEndedEvImpl(terminalConnectionImpl, reason, 100, 100, 44);
            crw.addElement(calranexMediaStreamEndedEvImpl);
            deliverQueuedEvents();
        }
        
        /// <summary>
        /// When a terminal connection exists, monitorType and monitorMode are copied into each of
        /// its ddi and S that is non-null. The monitor-updated event is queued even when the lookup
        /// returned null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void monitorUpdated(ICCNCall call, javax.telephony.Address address, int monitorType, int monitorMode)
        {
            TerminalConnectionImpl terminalConnectionImpl = (TerminalConnectionImpl)crv.get(
                                                                                        (new StringBuffer()).append(call.getDeviceName()).append(address.getName()).toString());
            if (terminalConnectionImpl != null)
            {
                if (terminalConnectionImpl.ddi != null)
                {
                    terminalConnectionImpl.ddi.C = monitorType;
                    terminalConnectionImpl.ddi.B = monitorMode;
                }
                if (terminalConnectionImpl.S != null)
                {
                    terminalConnectionImpl.S.C = monitorType;
                    terminalConnectionImpl.S.B = monitorMode;
                }
            }
            crw.addElement(
                new CalranexTermConnMonitorUpdatedEvImpl(terminalConnectionImpl, 100, 100, 12, monitorType, monitorMode));
            deliverQueuedEvents();
        }
        
        /// <summary>
        /// Announcement events carry the call itself (crr) rather than a terminal connection, with
        /// 100, 0 and 50 as their trailing values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void announcementStarted(ICCNCall call, string announcementId)
        {
            EventVector eventvector = crw;
            CalranexAnnouncementStartedEvImpl.EnsureLoaded();
            eventvector.addElement(new CalranexAnnouncementStartedEvImpl(crr, announcementId, 100, 0, 50));
            deliverQueuedEvents();
        }
        
        /// <summary>
        /// completed is turned into 1 or 0 and back into a bool before it reaches the event; reason
        /// is passed through unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void announcementEnded(ICCNCall call, bool completed, int reason)
        {
            int completedValue = completed ? 1 : 0;
            EventVector eventvector = crw;
            CalranexAnnouncementEndedEvImpl.EnsureLoaded();
            eventvector.addElement(new CalranexAnnouncementEndedEvImpl(crr, completedValue != 0, reason, 100, 0, 50));
            deliverQueuedEvents();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void announcementError(ICCNCall call, int errorCode)
        {
            // Passes errorCode to the event with the same trailing values as the other
            // announcement events.
            EventVector eventvector = crw;
            CalranexAnnouncementErrorEvImpl.EnsureLoaded();
            eventvector.addElement(new CalranexAnnouncementErrorEvImpl(crr, errorCode, 100, 0, 50));
            deliverQueuedEvents();
        }
        
        /// <summary>
        /// Clears the recorder info when a terminal connection exists. The recording-failed event
        /// is queued either way, with cause passed twice and 12.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void recordingFailed(ICCNCall call, AddressImpl address, int cause)
        {
            TerminalConnectionImpl terminalConnectionImpl = (TerminalConnectionImpl)crv.get(
                                                                                        (new StringBuffer()).append(call.getDeviceName()).append(address.getName()).toString());
            if (terminalConnectionImpl != null)
            {
                terminalConnectionImpl.setCalranexRecorderInfo(null);
            }
            crw.addElement(new CalranexTermConnRecordingFailedEvImpl(terminalConnectionImpl, cause, cause, 12));
            deliverQueuedEvents();
        }
        
        /// <summary>
        /// Creates or updates the connection for a barged party. The display name and presentation
        /// flags come from the called or calling party that matches this address by name and
        /// partition check, tested in that order. If the address passes I(), a call state change to
        /// 8 follows and the terminal connection has I(true) called.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void barged(ICCNCall call, AddressImpl address, int reason, JTAPICallInfo callInfo, int cause)
        {
            int connectionState = 100;
            int connectionCause = 31;
            ICCNCallInfo iccnCallInfo = callInfo.getCCNCallInfo();
            // These defaults apply when neither party matches: an empty name and both presentation
            // flags set to 1.
            string partyName = "";
            int addressPI = 1;
            int namePI = 1;
            // The called party is tested first. If the address matches both parties, the name and
            // flags come from the called party while the party info below comes from the calling
            // party.
            if (java.lang.String.instancehelper_equals(address.getName(), iccnCallInfo.getCalledParty())
                && getCallPtyInfoChg(address.getPartition(),
                    iccnCallInfo.getCalledPartyDnInfo().getPartition()))
            {
                partyName = iccnCallInfo.getCalledPartyName();
                addressPI = iccnCallInfo.getCalledPartyPi() ? 1 : 0;
                namePI = iccnCallInfo.getCalledPartyPi() ? 1 : 0;
            }
            else if (java.lang.String.instancehelper_equals(address.getName(), iccnCallInfo.getCallingParty())
                     && getCallPtyInfoChg(address.getPartition(),
                         iccnCallInfo.getCallingPartyDnInfo().getPartition()))
            {
                partyName = iccnCallInfo.getCallingPartyName();
                addressPI = iccnCallInfo.getCallingPartyPi() ? 1 : 0;
                namePI = iccnCallInfo.getCallingPartyNamePi() ? 1 : 0;
            }
            CalranexUrlInfoImpl calranexUrlInfoImpl = null;
            string callingParty = iccnCallInfo.getCallingParty();
            CalranexPartyInfoImpl calranexPartyInfoImpl;
            // Party info uses the call's current calling values from crr, not names from
            // iccnCallInfo. The DN info supplies only the voice mailbox and number type.
            if (java.lang.String.instancehelper_equals(address.getName(), callingParty)
                && getCallPtyInfoChg(address.getPartition(),
                    iccnCallInfo.getCallingPartyDnInfo().getPartition()))
            {
                if (iccnCallInfo != null && iccnCallInfo.getCallingPartyDnInfo() != null
                    && iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null)
                {
                    calranexUrlInfoImpl = new CalranexUrlInfoImpl(
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host,
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user,
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port,
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType,
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
                }
                calranexPartyInfoImpl = new CalranexPartyInfoImpl(calranexUrlInfoImpl,
                    crr.getCurrentCallingAddress(), crr.getCurrentCallingPartyDisplayName(),
                    crr.getCurrentCallingPartyUnicodeDisplayName(),
                    crr.getCurrentCallingPartyUnicodeDisplayNamelocale(),
                    crr.getCurrentCallingAddressPI(), crr.getCurrentCallingDisplayNamePI(),
                    iccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(),
                    iccnCallInfo.getCallingPartyDnInfo().getNumberType());
            }
            else
            {
                // Any address that is not the matching calling party lands here, including one
                // that matches neither party, so the call's current called values are used.
                if (iccnCallInfo != null && iccnCallInfo.getCalledPartyDnInfo() != null
                    && iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null)
                {
                    calranexUrlInfoImpl = new CalranexUrlInfoImpl(
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host,
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user,
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port,
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType,
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
                }
                calranexPartyInfoImpl = new CalranexPartyInfoImpl(calranexUrlInfoImpl,
                    crr.getCurrentCalledAddress(), crr.getCurrentCalledPartyDisplayName(),
                    crr.getCurrentCalledPartyUnicodeDisplayName(),
                    crr.getCurrentCalledPartyUnicodeDisplayNamelocale(),
                    crr.getCurrentCalledAddressPI(), crr.getCurrentCalledDisplayNamePI(),
                    iccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(),
                    iccnCallInfo.getCalledPartyDnInfo().getNumberType());
            }
            // The barged connection is built with a fixed state of 100 and cause of 31.
            ConnectionImpl connectionImpl = connectionFor(call, address, partyName, connectionState, connectionCause, 0, reason, false,
                addressPI != 0, namePI != 0, calranexPartyInfoImpl, null);
            crq.jtapiImplDebugTrace(
                ((new StringBuffer()).append('{').append(crr).append(" DeviceName=")
                    .append(call.getDeviceName()).append(
                        "} CallManager.bargeConnection:Creating connection for barged party BargeConnection =")
                    .append(connectionImpl).toString()));
            if (address.I())
            {
                if (crq.ctiDebugTraceEnabled())
                {
                    crq.ctiDebugTrace(
                        ((new StringBuffer()).append('{').append("Barged Address:")
                                                               .append(address).append('|')
                                                               .append("Call:")
                                                               .append(crr.toString(call))
                                                               .append("} MAKEUP CallStateChanged [").append(
                                                                                                        " state=")
                        .append(CTITrace.callState(call.getState()))
                        .append(" cause=").append(cause).append(" ]").toString()));
                }
                // Makes up a change to state 8 with the caller's cause. The terminal connection
                // lookup that follows runs only after this call returns.
                callStateChanged(call, 8, 0, address, connectionState, cause, null, reason, callInfo, crr.Q);
                TerminalConnectionImpl terminalConnectionImpl = (TerminalConnectionImpl)crv.get(
                                                                                            (new StringBuffer()).append(call.getDeviceName()).append(
                                                                                                                                        address.getName())
                                                                                                                                            .toString());
                if (terminalConnectionImpl != null)
                {
                    // Returns on success. Falling past this block means no terminal connection was
                    // found, and only an error trace is written.
                    terminalConnectionImpl.I(true);
                    return;
                }
                crq.jtapiImplDebugTrace(
                    ((new StringBuffer()).append('{').append(crr).append(
                        "} CallManager.BargedCall: Error TerminalConnection in final call is null")
                        .toString()));
            }
        }
        
        /// <summary>
        /// Moves every connection whose address passes I() to idle with the given cause, then calls
        /// deliverEvents() once after the loop.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void clearObservedConnections(ICCNCall call, int reason, int cause)
        {
            javax.telephony.Connection[] connections = crr.getConnections();
            JTAPICallInfo jTAPICallInfo = null;
            if (connections != null)
            {
                int index = 0;
                while (index < connections.Length)
                {
                    ConnectionImpl connectionImpl = (ConnectionImpl)connections[index];
                    AddressImpl addressImpl = (AddressImpl)connectionImpl.getAddress();
                    if (addressImpl.I())
                    {
                        // Call info is fetched once, on the first connection whose address passes
                        // I(), and reused for the remaining connections.
                        if (jTAPICallInfo == null)
                        {
                            jTAPICallInfo = callInfoOf(call);
                        }
                        if (crq.ctiDebugTraceEnabled())
                        {
                            crq.ctiDebugTrace(
                                ((new StringBuffer()).append('{').append(
                                                                                               "Address:")
                                                                    .append(addressImpl)
                                                                    .append('|')
                                                                    .append("Call:")
                                                                    .append(
                                                                        crr.toString(call))
                                                                    .append(
                                                                        "} MAKEUP CallStateChanged [")
                                                                    .append(" state=")
                                                                    .append("STATE_IDLE")
                                                                    .append(
                                                                        " Reason=")
                                                                    .append(reason)
                                                                    .append(" cause=")
                                                                    .append("JTAPIINTERNALCAUSE ]")
                                    .toString()));
                        }
                        // While cru has entries, addConnection is called with a null address
                        // before each idle change.
                        if (!cru.isEmpty())
                        {
                            addConnection(null, 1, call, 1, 100, 31, cause, reason);
                        }
                        callStateChanged(call, 1, 500, addressImpl, 100, cause, null, reason, jTAPICallInfo, crr.Q);
                    }
                    index++;
                }
            }
            deliverEvents();
        }
        
        /// <summary>
        /// Builds the same party info and connection as barged. callStateChanged then receives the
        /// call's current state instead of 8. The terminal connection is not touched and nothing is
        /// returned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void addRemoteAddress(ICCNCall call, AddressImpl address, int reason, JTAPICallInfo callInfo, int cause)
        {
            int connectionState = 100;
            int connectionCause = 31;
            string partyName = "";
            int addressPI = 1;
            int namePI = 1;
            ICCNCallInfo iccnCallInfo = callInfo.getCCNCallInfo();
            // The called party is tested first, so an address that matches both parties takes the
            // called party's name and flags.
            if (java.lang.String.instancehelper_equals(address.getName(), iccnCallInfo.getCalledParty())
                && getCallPtyInfoChg(address.getPartition(),
                    iccnCallInfo.getCalledPartyDnInfo().getPartition()))
            {
                partyName = iccnCallInfo.getCalledPartyName();
                addressPI = iccnCallInfo.getCalledPartyPi() ? 1 : 0;
                namePI = iccnCallInfo.getCalledPartyPi() ? 1 : 0;
            }
            else if (java.lang.String.instancehelper_equals(address.getName(), iccnCallInfo.getCallingParty())
                     && getCallPtyInfoChg(address.getPartition(),
                         iccnCallInfo.getCallingPartyDnInfo().getPartition()))
            {
                partyName = iccnCallInfo.getCallingPartyName();
                addressPI = iccnCallInfo.getCallingPartyPi() ? 1 : 0;
                namePI = iccnCallInfo.getCallingPartyNamePi() ? 1 : 0;
            }
            CalranexUrlInfoImpl calranexUrlInfoImpl = null;
            string callingParty = iccnCallInfo.getCallingParty();
            CalranexPartyInfoImpl calranexPartyInfoImpl;
            if (java.lang.String.instancehelper_equals(address.getName(), callingParty)
                && getCallPtyInfoChg(address.getPartition(),
                    iccnCallInfo.getCallingPartyDnInfo().getPartition()))
            {
                if (iccnCallInfo != null && iccnCallInfo.getCallingPartyDnInfo() != null
                    && iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null)
                {
                    calranexUrlInfoImpl = new CalranexUrlInfoImpl(
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host,
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user,
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port,
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType,
                        iccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
                }
                calranexPartyInfoImpl = new CalranexPartyInfoImpl(calranexUrlInfoImpl,
                    crr.getCurrentCallingAddress(), crr.getCurrentCallingPartyDisplayName(),
                    crr.getCurrentCallingPartyUnicodeDisplayName(),
                    crr.getCurrentCallingPartyUnicodeDisplayNamelocale(),
                    crr.getCurrentCallingAddressPI(), crr.getCurrentCallingDisplayNamePI(),
                    iccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(),
                    iccnCallInfo.getCallingPartyDnInfo().getNumberType());
            }
            else
            {
                if (iccnCallInfo != null && iccnCallInfo.getCalledPartyDnInfo() != null
                    && iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null)
                {
                    calranexUrlInfoImpl = new CalranexUrlInfoImpl(
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host,
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user,
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port,
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType,
                        iccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
                }
                calranexPartyInfoImpl = new CalranexPartyInfoImpl(calranexUrlInfoImpl,
                    crr.getCurrentCalledAddress(), crr.getCurrentCalledPartyDisplayName(),
                    crr.getCurrentCalledPartyUnicodeDisplayName(),
                    crr.getCurrentCalledPartyUnicodeDisplayNamelocale(),
                    crr.getCurrentCalledAddressPI(), crr.getCurrentCalledDisplayNamePI(),
                    iccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(),
                    iccnCallInfo.getCalledPartyDnInfo().getNumberType());
            }
            // The connection returned by connectionFor is not kept here.
            connectionFor(call, address, partyName, connectionState, connectionCause, 0, reason, false, addressPI != 0, namePI != 0, calranexPartyInfoImpl,
                null);
            if (address.I())
            {
                if (crq.ctiDebugTraceEnabled())
                {
                    crq.ctiDebugTrace(
                        ((new StringBuffer()).append('{').append("remoteaddress:")
                                                               .append(address).append('|')
                                                               .append("Call:")
                                                               .append(crr.toString(call))
                                                               .append("} MAKEUP CallStateChanged [").append(
                                                                                                        " state=")
                        .append(CTITrace.callState(call.getState()))
                        .append(" cause=").append("CALLSTATECAUSE.NOERROR")
                                                               .append(" ]").toString()));
                }
                // call.getState() is used so that the reported state follows the call rather than
                // a fixed value.
                callStateChanged(call, call.getState(), 0, address, connectionState, cause, null, reason, callInfo, crr.Q);
            }
        }
        
        /// <summary>
        /// Returns crr.V after calling V.I with 4 for endpoint types 0 and 1, and with 3 for any
        /// other type. For example, endpointType 2 gives I(3). When V is null, null is returned and
        /// nothing is set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal AddressImpl sharedAddress(int endpointType)
        {
            if (crr.V != null)
            {
                int addressType;
                if (endpointType == 0 || endpointType == 1)
                {
                    addressType = 4;
                }
                else
                {
                    addressType = 3;
                }
                crr.V.I(addressType);
            }
            return crr.V;
        }
        
        /// <summary>
        /// Resolves a participant to an address. Names starting with "Monitoring" or "Coaching" go
        /// through crq.C with type 5, even when the number is empty. Otherwise a null or empty
        /// number falls back to sharedAddress, and every other number goes through crq.Z with the
        /// endpoint type. An ExtraProviderAddress result is added to the call's external addresses,
        /// but the sharedAddress path returns before that check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal AddressImpl partyAddress(string number, string partition, int endpointType, string name)
        {
            AddressImpl addressImpl;
            if (name != null
                && (java.lang.String.instancehelper_startsWith(name, "Monitoring")
                    || java.lang.String.instancehelper_startsWith(name, "Coaching")))
            {
                addressImpl = crq.C(number, partition, 5);
            }
            else
            {
                if (number == null || java.lang.String.instancehelper_length(number) == 0)
                {
                    return sharedAddress(endpointType);
                }
                addressImpl = crq.Z(number, partition, endpointType);
            }
            if (addressImpl is ExtraProviderAddress)
            {
                crr.insertExternalAddress((ExtraProviderAddress)addressImpl);
            }
            return addressImpl;
        }
        
        /// <summary>
        /// Binds the manager to provider a and call b and creates the lookup tables and the event
        /// queue. crx starts at 136 and csc and csi start true; the other flags start false and the
        /// other references start null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CallManager(ProviderImpl a, CallImpl b)
        {
            crt = new Hashtable();
            cru = new Hashtable();
            crv = new Hashtable();
            crw = new EventVector();
            crx = 136;
            cry = false;
            crz = null;
            B = false;
            csa = false;
            csb = null;
            csc = true;
            csd = false;
            csf = false;
            csg = null;
            csh = null;
            csi = true;
            crq = a;
            crr = b;
            // cse and crs are read from the provider, so a must be non-null when the manager is
            // constructed.
            cse = a.Z();
            crs = a.S();
        }
    }
}
