/*
 * Receives line and call callbacks from the CTI client for one line and passes them on to the
 * provider's JTAPI objects. The provider builds it with an address observer, a client line and a
 * starting enabled flag. open hands the object to the line, and close switches events off before
 * closing that line. Call-level callbacks turn the client call into a CallImpl, through getCall or
 * a direct lookup on the provider, and give the event to that call's cqh; when no CallImpl comes
 * back, the event is dropped. Transfer and conference callbacks go to the provider's transfer
 * factory, line service callbacks set the address state, and every bool get...Enabled method
 * answers from the one enabled flag.
 */
using System.Runtime.CompilerServices;
using com.calranex.cti.client;
using IKVM.Attributes;

namespace com.calranex.jtapi
{
    /// <summary>
    /// This attribute records the Java interface for IKVM. Java-side callers holding an
    /// ICCNLineEvents reference can then receive this .NET class as that interface. If it is
    /// removed, the class still satisfies the C# interface but loses that Java interface mapping.
    /// </summary>
    [Implements(new string[] { "com.calranex.cti.client.ICCNLineEvents" })]
    public sealed class LineObserverImpl : java.lang.Object, ICCNLineEvents
    {
        // Provider this observer belongs to.
        internal ProviderImpl provider;

        // Observer the line events are meant for.
        internal AddressCallObserver observer;

        // Whether the line's events are wanted: enableEvents sets it, disableEvents clears it.
        internal bool enabled;

        // Client-side line whose events arrive here.
        internal ICCNLine line;

        // Provider identifier string. It is null until assigned.
        internal string providerID;

        [LineNumberTable(new byte[] {159, 134, 163, 232, 59, 231, 70, 103, 103, 103, 103, 140, 190, 2, 97, 159, 6 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.jtapi.LineOpenFailedException"})]
        internal LineObserverImpl(ProviderImpl provider, AddressCallObserver observer, ICCNLine line, bool enabled)
        {
            // Only stores the four arguments. The object is not passed to the line until open is
            // called, and providerID stays null here.
            this.provider = provider;
            this.observer = observer;
            this.line = line;
            this.enabled = enabled;
        }

        [LineNumberTable(new byte[] {10, 255, 3, 69, 226, 60, 97, 104, 191, 5, 113, 108, 191, 47, 103 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void close()
        {
            // Events are switched off first, so every bool get...Enabled query answered from now
            // on returns false. Only after that is the client line closed. The line reference is
            // kept, so the same object still points at the closed line.
            disableEvents();
            line.Close();
        }

        [LineNumberTable(new byte[] {162, 97, 135, 107, 110, 113, 255, 65, 69, 2, 97, 159, 5 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void enableEvents()
        {
            // Sets the flag and nothing else. No call is made to the line, so the change shows
            // only through later get...Enabled queries. All bool getters read this one flag, so
            // there is no switch for a single category.
            enabled = true;
        }

        [LineNumberTable(new byte[] {162, 114, 135, 189, 2, 97, 159, 5, 145, 108, 191, 47 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void disableEvents()
        {
            // Also called by close, just before the line is closed. Like enableEvents, it makes no
            // call to the line.
            enabled = false;
        }

        // The call of the CTI call's global call id, or null when no call has it.
        private CallImpl getCall(ICCNCall call)
        {
            // Reads getGlobalCallID from the client call before any lookup, so a null call throws
            // here rather than returning null. Each handler that uses getCall checks the result
            // for null and skips its forwarding when it is null.
            return provider.Z().C(call.getGlobalCallID());
        }

        // This returns 0 for every input, including negative and unknown reasons. Any two
        // out-of-service reasons therefore map to the same value.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int mapLineOutOfServiceReason(int reason)
        {
            return 0;
        }

        // Every close reason, whatever its value, maps to 0. Code that branches on the result will
        // always take the same branch.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int mapLineCloseReason(int reason)
        {
            return 0;
        }

        [LineNumberTable(new byte[] {0, 255, 4, 69, 226, 60, 97, 104, 191, 6 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"com.calranex.jtapi.LineOpenFailedException"})]
        internal void open()
        {
            // Passes this object to the client line as its ICCNLineEvents sink, so the handlers
            // and getters below belong to the line's event interface. The Throws attribute lets
            // Java callers see LineOpenFailedException as a checked exception of this method.
            line.Open(this);
        }

        // The reason argument is ignored, so every out-of-service report gives the same result.
        // The observer's address is cast to IntraProviderAddress before its state is set, so an
        // address of another type would throw InvalidCastException here.
        [LineNumberTable(new byte[] {25, 108, 159, 31, 113, 108, 191, 47, 122 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineOutOfService(ICCNLine ccnLine, int reason)
        {
            ((IntraProviderAddress)observer.getAddress()).setState(com.calranex.jtapi.extensions.CalranexAddress.__Fields.OUT_OF_SERVICE);
        }

        // Counterpart of LineOutOfService. It uses the same cast and sets IN_SERVICE. The line
        // passes no reason for this event.
        [LineNumberTable(new byte[] {37, 108, 159, 31, 104, 113, 108, 223, 47, 115 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineInService(ICCNLine ccnLine)
        {
            ((IntraProviderAddress)observer.getAddress()).setState(com.calranex.jtapi.extensions.CalranexAddress.__Fields.IN_SERVICE);
        }

        // Empty body. The auto-accept status is received and dropped, and the address state is
        // left unchanged.
        [LineNumberTable(new byte[] {52, 108, 159, 26, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AutoAcceptStatusChanged(ICCNLine line, int autoAcceptStatus)
        {
        }

        // A closed line shows on the address exactly like an out-of-service line. The close reason
        // has no effect on the state that is set.
        [LineNumberTable(new byte[] {59, 108, 159, 31, 113, 122 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineClosed(ICCNLine ccnLine, int reason)
        {
            ((IntraProviderAddress)observer.getAddress()).setState(com.calranex.jtapi.extensions.CalranexAddress.__Fields.OUT_OF_SERVICE);
        }

        // Does nothing with info, although getLineInfoChangedEnabled reports this event as wanted
        // whenever enabled is true.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineInfoChanged(ICCNLineInfo info)
        {
        }

        // Empty body. The tone, feature and direction values are all dropped, and
        // getToneChangedEnabled returns 0.
        [LineNumberTable(new byte[] {112, 111, 223, 160, 94, 114 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToneChanged(ICCNCall call, int tone, int featureID, int whichCodeRequired, int tonedirection)
        {
        }

        [LineNumberTable(new byte[] {124, 111, 255, 160, 174, 72, 150 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallStateChanged(ICCNCall call, ICCNCallInfo callInfo, int state, int cause, string fwdDestination, string mediaDeviceName, int mediaResourceId, int overallCallSecurityStatus)
        {
            // A state change for a call that has no CallImpl is dropped without tracing.
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // The trace text is built only when CTI debug tracing is on, so with tracing off
                // no StringBuffer is built for each state change.
                if (provider.ctiDebugTraceEnabled())
                {
                    // The text has the form {Address:<address>|<call>} CallStateChanged [
                    // state=<text> cause=<text> ]. CTITrace turns the state and cause numbers into
                    // text, and CallImpl.toString(call) describes the leg.
                    provider.ctiDebugTrace(new java.lang.StringBuffer().append("{Address:").append(observer.getAddress()).append('|').append(callImpl.toString(call)).append("} CallStateChanged [ state=").append(CTITrace.callState(state)).append(" cause=").append(CTITrace.callStateCause(cause)).append(" ]").toString());
                }
                // The raw cause reaches the cqh three ways: unchanged, through
                // CallManager.eventCause and through CallManager.callControlCause. The constant -1
                // fills the argument after fwdDestination. callInfo is wrapped in a new
                // JTAPICallInfo with the provider. mediaDeviceName and mediaResourceId are not
                // forwarded.
                callImpl.cqh.callStateChanged(call, state, cause, observer.getAddress(), CallManager.eventCause(cause), CallManager.callControlCause(cause), fwdDestination, -1, new JTAPICallInfo(callInfo, provider), overallCallSecurityStatus);
            }
        }

        [LineNumberTable(new byte[] {160, 75, 111, 255, 160, 143, 70, 118 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NewCall(ICCNCall call, ICCNCallInfo callInfo, int state, byte[] userData, int auxiliaryData, int farEndpointCallManagerID, int farEndpointType, string mediaDeviceName, int mediaResourceId)
        {
            // Unlike the call-level handlers, no CallImpl lookup is made: the observer receives
            // the raw client call. The reason is read from callInfo, so callInfo must not be null.
            // auxiliaryData and the media arguments are dropped.
            observer.newCall(call, callInfo, state, userData, farEndpointCallManagerID, farEndpointType, callInfo.getReason());
        }

        [LineNumberTable(new byte[] {159, 91, 166, 111, 255, 160, 245, 74, 223, 5 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExistingCall(ICCNCall call, ICCNCallInfo callInfo, int state, byte[] userData, int auxiliaryData, int farEndpointCallManagerID, int farEndpointType, int cause, CCNParticipantInfo[] confParties, string mediaDeviceName, int mediaResourceId, bool mediaTransmitActive, bool mediaReceiveActive, bool bHoldReversionDelivered, string localConferenceBridgeId, string localConferenceBridgeName, bool bAdvanceAdhocConference, int overallCallSecurityStatus, string localConferenceBridgePartition)
        {
            // Only part of the arguments goes on. farEndpointCallManagerID is passed by NewCall
            // but not here. The media flags, hold reversion, the advance ad hoc flag and
            // overallCallSecurityStatus are dropped, while the conference parties and the local
            // bridge id, name and partition are kept.
            observer.existingCall(call, callInfo, state, userData, farEndpointType, cause, confParties, localConferenceBridgeId, localConferenceBridgeName, localConferenceBridgePartition);
        }

        [LineNumberTable(new byte[] {160, 111, 108, 191, 93, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallSecurityStatusUpdateEvent(ICCNCall call, int overallCallSecurityStatus)
        {
        }

        [LineNumberTable(new byte[] {160, 119, 108, 159, 67, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallClosed(ICCNCall call, CCNCallID callID, CCNGlobalCallID globalCallID, int reason)
        {
            // Looks up the call by the globalCallID argument rather than through getCall, so the
            // client call object is never read here. callID and reason are unused.
            CallImpl callImpl = provider.Z().C(globalCallID);
            if (callImpl != null)
            {
                // The only action on close is to have the call's cqh deliver its events. A closed
                // call that has no CallImpl is ignored.
                callImpl.cqh.deliverEvents();
            }
        }

        [LineNumberTable(new byte[] {160, 126, 108, 159, 83, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DTMF(ICCNCall call, int digit)
        {
        }

        [LineNumberTable(new byte[] {160, 133, 108, 159, 69 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Ring(ICCNCall call)
        {
        }

        [LineNumberTable(new byte[] {160, 139, 111, 191, 160, 67, 114 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GlobalCallIDChanged(ICCNCall call, ICCNCallInfo callInfo, CCNGlobalCallID oldCallID, CCNGlobalCallID newCallID)
        {
            // Both ids are looked up before either branch runs.
            CallImpl oldCall = provider.Z().C(oldCallID);
            CallImpl newCall = provider.Z().C(newCallID);
            // Forwarding to the calls' cqh happens only when both ids resolve to two different
            // CallImpl objects. For example, if only the old id has a CallImpl, newCall is null
            // and the else branch runs. The else branch also runs when both ids resolve to the
            // same object.
            if (oldCall != null && newCall != null && oldCall != newCall)
            {
                // The leg joins a call already made for the id (a transfer's final call): it leaves
                // the old call and takes its state in the new one.
                JTAPICallInfo info = new JTAPICallInfo(callInfo, provider);
                // The old call sees the leg go IDLE before the new call sees it. Both use
                // CAUSE_NORMAL, the observer's address, null in the fifth argument, the reason
                // from callInfo and the same JTAPICallInfo object.
                oldCall.cqh.makeUpCallStateChange(call, CALLSTATE.IDLE, javax.telephony.events.Ev.__Fields.CAUSE_NORMAL, observer.getAddress(), null, callInfo.getReason(), info);
                // The new call gets the leg's current state, read live from call.getState(), not
                // from the state in callInfo.
                newCall.cqh.makeUpCallStateChange(call, call.getState(), javax.telephony.events.Ev.__Fields.CAUSE_NORMAL, observer.getAddress(), null, callInfo.getReason(), info);
            }
            else
            {
                // When the two calls are not distinct, the pair of ids is handed to the provider's
                // Z().I in the order old, then new.
                provider.Z().I(oldCallID, newCallID);
            }
        }

        [LineNumberTable(new byte[] {160, 147, 111, 191, 114, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PlayDTMFComplete(ICCNCall call, int completionID, int result)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // The completion id and result are forwarded unchanged. A completion for a call
                // that has no CallImpl is dropped.
                callImpl.cqh.playDTMFCompleted(call, completionID, result);
            }
        }

        [LineNumberTable(new byte[] {159, 75, 133, 111, 223, 160, 73, 115 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallPartyInfoChanged(ICCNCall call, ICCNCallInfo callInfo, bool callingPartyChanged, bool calledPartyChanged, int farEndPointType)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // Only the address and the call are forwarded. The callingPartyChanged and
                // calledPartyChanged flags, callInfo and farEndPointType are not.
                callImpl.cqh.partyInfoChanged(observer.getAddress(), call);
            }
        }

        [LineNumberTable(new byte[] {159, 71, 108, 111, 255, 161, 44, 84, 255, 13, 70 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallPrivacyChangedEvent(ICCNCall call, string callingParty, string callingPartyName, string calledParty, string calledPartyName, string unModifiedCallingParty, string unModifiedCalledParty, int reason, bool callingPi, bool callingNamePi, bool calledPi, bool calledNamePi, string unicodeCallingPartyName, string unicodeCalledPartyName, int unicodeCallingPartyLocale, int unicodeCalledPartyLocale, string callingPartyPartition, string calledPartyPartition, string globalizedCallingParty)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // The argument order differs from the order received. The presentation flags go as
                // callingPi, calledPi, callingNamePi, calledNamePi. The plain names follow the
                // numbers and reason, and the locales come before the unicode names. The two
                // partition strings are dropped, and globalizedCallingParty comes last.
                callImpl.cqh.privacyChanged(observer.getAddress(), call, callingParty, calledParty, unModifiedCallingParty, unModifiedCalledParty, reason, callingPi, calledPi, callingNamePi, calledNamePi, callingPartyName, calledPartyName, unicodeCallingPartyLocale, unicodeCalledPartyLocale, unicodeCallingPartyName, unicodeCalledPartyName, globalizedCallingParty);
            }
        }

        [LineNumberTable(new byte[] {159, 62, 108, 108, 255, 77, 79, 255, 13, 70 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallSelectChangedEvent(ICCNCall call, string callingParty, string callingPartyName, string calledParty, string calledPartyName, string unModifiedCallingParty, string unModifiedCalledParty, int reason, bool callingPi, bool callingNamePi, bool calledPi, bool calledNamePi, string unicodeCallingPartyName, string unicodeCalledPartyName, int unicodeCallingPartyLocale, int unicodeCalledPartyLocale, string callingPartyPartition, string calledPartyPartition, string globalizedCallingParty)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // Forwards the same arguments in the same reordered sequence as
                // CallPrivacyChangedEvent, but to callSelectChanged. The two argument lists match
                // one for one, and the partition strings are dropped here too.
                callImpl.cqh.callSelectChanged(observer.getAddress(), call, callingParty, calledParty, unModifiedCallingParty, unModifiedCalledParty, reason, callingPi, calledPi, callingNamePi, calledNamePi, callingPartyName, calledPartyName, unicodeCallingPartyLocale, unicodeCalledPartyLocale, unicodeCallingPartyName, unicodeCalledPartyName, globalizedCallingParty);
            }
        }

        [LineNumberTable(new byte[] {160, 232, 108, 159, 67, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallHoldReversionEvent(ICCNCall call)
        {
        }

        [LineNumberTable(new byte[] {159, 53, 67, 111, 107, 100, 104, 63, 5, 198, 255, 161, 79, 74, 191, 8 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConferenceStateChanged(ICCNCall call, int conferenceStateChangedID, CCNGlobalCallID newCallID, int modifyStatus, CCNParticipantInfo changedParty, CCNParticipantInfo[] otherParties, CCNParticipantInfo controller, int reason, ICCNCall[] idleCalls, CCNParticipantInfo requestorParticipantInfo, string requestorDeviceName, string localConferenceBridgeId, string localConferenceBridgeName, bool bAdvanceAdhocConference, string localConferenceBridgePartition)
        {
            // A conference change for a call that has no CallImpl reaches neither the transfer
            // factory nor the cqh.
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // A party change of a transfer goes to the transfer the call is bound to first.
                if (reason == 2)
                {
                    // otherParties may be null, and the count passed is then 0. For example, three
                    // other parties give 3. Only this count, the ids, the status and the changed,
                    // other and controller parties go to the factory.
                    provider.getTransferFactory().conferenceStateChanged(callImpl, call, observer.getAddress(), newCallID, modifyStatus, AddressCallObserver.I(changedParty), AddressCallObserver.I(otherParties), AddressCallObserver.I(controller), otherParties == null ? 0 : otherParties.Length);
                }
                // Runs for every reason, 2 included, and after the factory call. The requestor
                // details, the bridge id, name and partition and the advance ad hoc flag are
                // passed only here.
                callImpl.cqh.conferenceChanged(call, observer.getAddress(), conferenceStateChangedID, newCallID, modifyStatus, AddressCallObserver.I(changedParty), AddressCallObserver.I(otherParties), AddressCallObserver.I(controller), reason, AddressCallObserver.I(requestorParticipantInfo), requestorDeviceName, localConferenceBridgeId, localConferenceBridgeName, bAdvanceAdhocConference, localConferenceBridgePartition);
            }
        }

        [LineNumberTable(new byte[] {161, 9, 108, 191, 82, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineCallForwardChanged(ICCNLine ccnLine, CCNCallForwardInformation[] forwardArray)
        {
        }

        [LineNumberTable(new byte[] {159, 45, 163, 111, 255, 161, 27, 72, 191, 8 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineTransferStartedEvent(ICCNLine ccnLine, int transactionID, string controllerNumber, string controllerName, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID otherCallGCID, int survivingCallType, int otherCallType, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition, string controllerDeviceName, string controllerHuntMemberDN, string controllerHuntMemberPartition, CCNCallID finalControllerCi, CCNCallID otherControllerCi)
        {
            // Unlike the other transfer-factory calls, this one passes the observer itself rather
            // than its address. The unicode name, locale and hunt-member arguments are dropped.
            provider.getTransferFactory().transferStarted(observer, ccnLine, transactionID, controllerNumber, controllerName, survivingCallGCID, otherCallGCID, survivingCallType, otherCallType, bRemoteInUse, controllerPartition, controllerDeviceName, finalControllerCi, otherControllerCi);
        }

        [LineNumberTable(new byte[] {159, 41, 165, 111, 107, 100, 104, 63, 5, 198, 223, 125, 115 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineTransferEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse, ICCNCall[] idleCalls)
        {
            // idleCalls and the success flag go to the factory as received. A failed transfer
            // arrives through this same call, with success false.
            provider.getTransferFactory().transferEnded(observer.getAddress(), ccnLine, transactionID, success, bRemoteInUse, idleCalls);
        }

        [LineNumberTable(new byte[] {159, 35, 163, 111, 98, 100, 132, 98, 100, 132, 255, 161, 42, 76, 108, 63, 24, 198, 255, 20, 69 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineConferenceStartedEvent(ICCNLine ccnLine, int transactionID, string controllerNumber, string controllerName, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID[] otherCallGCIDs, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition, string requestorNumber, string requestorName, int survivingCallType, int[] otherCallTypes, string unicodeRequestorName, int unicodeRequestorNameLocal, CCNPartyDnInfo requestorPartyDNInfo, string controllerDeviceName, string requestorDeviceName, string controllerHuntMemberDN, string controllerHuntMemberPartition, string requestorHuntMemberDN, string requestorHuntMemberPartition)
        {
            // Only the address, line, transaction id and the surviving and other call ids are
            // forwarded. The controller, requestor and call-type details are dropped.
            provider.getTransferFactory().conferenceStarted(observer.getAddress(), ccnLine, transactionID, survivingCallGCID, otherCallGCIDs);
        }

        [LineNumberTable(new byte[] {159, 26, 133, 111, 107, 100, 104, 63, 5, 198, 255, 160, 129, 69, 155 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineConferenceEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse, ICCNCall[] idleCalls, string controllerHuntMemberDN, string controllerHuntMemberPartition, string requestorHuntMemberDN, string requestorHuntMemberPartition)
        {
            // Only the line, transaction id and success flag are forwarded. Unlike transferEnded,
            // no address, bRemoteInUse or idleCalls reach the factory.
            provider.getTransferFactory().conferenceEnded(ccnLine, transactionID, success);
        }

        // Empty body, though getBargeStartedEventEnabled reports this event as wanted while
        // enabled is true.
        [LineNumberTable(new byte[] {159, 21, 163, 111, 255, 160, 163, 73, 217 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineBargeStartedEvent(ICCNLine ccnLine, int transactionID, string controllerName, string controllerNumber, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID otherCallGCID, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition)
        {
        }

        [LineNumberTable(new byte[] {159, 16, 69, 111, 191, 109, 113 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineBargeEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse)
        {
        }

        // Empty body, like the plain barge handlers. getCBargeStartedEventEnabled still follows
        // the enabled flag.
        [LineNumberTable(new byte[] {159, 13, 99, 111, 255, 160, 197, 75, 157 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineCBargeStartedEvent(ICCNLine ccnLine, int transactionID, string controllerName, string controllerNumber, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID otherCallGCID, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition, string requestorNumber, string requestorName, string unicodeRequestorName, int unicodeRequestorNameLocale, CCNPartyDnInfo requestorPartyDNInfo)
        {
        }

        [LineNumberTable(new byte[] {159, 9, 133, 111, 191, 109, 113 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineCBargeEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse)
        {
        }

        // Empty body. No end-of-existing-calls step is forwarded to the observer.
        [LineNumberTable(new byte[] {161, 172, 108, 191, 48 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExistingCallCompletedEvent(ICCNLine line)
        {
        }

        // Start of recording is ignored. Only an end with a nonzero cause is passed on, in
        // CallRecordingEndedEvent.
        [LineNumberTable(new byte[] {161, 179, 108, 159, 57, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallRecordingStartedEvent(ICCNCall call)
        {
        }

        [LineNumberTable(new byte[] {161, 186, 108, 191, 79, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallRecordingEndedEvent(ICCNCall call, int cause, int clearType)
        {
            CallImpl callImpl = getCall(call);
            // A cause of 0 sends nothing, and any other cause goes to recordingFailed. For
            // example, cause 0 gives no call and cause 5 gives recordingFailed(call, address, 5).
            // clearType is not used.
            if (callImpl != null && cause != 0)
            {
                callImpl.cqh.recordingFailed(call, observer.getAddress(), cause);
            }
        }

        [LineNumberTable(new byte[] {161, 194, 108, 191, 89, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallMonitoringStartedEvent(ICCNCall call, int monitorMode, int toneDirection)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // Start of monitoring goes to monitorUpdated with the mode and tone direction.
                callImpl.cqh.monitorUpdated(call, observer.getAddress(), monitorMode, toneDirection);
            }
        }

        [LineNumberTable(new byte[] {161, 202, 111, 191, 123, 116 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallMonitoringEndedEvent(ICCNCall call, int monitorMode, int cause, int clearType, int toneDirection)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // The end of monitoring uses the same monitorUpdated call as the start, dropping
                // cause and clearType. The cqh receives start and end in the same form.
                callImpl.cqh.monitorUpdated(call, observer.getAddress(), monitorMode, toneDirection);
            }
        }

        // Empty body. The call attribute info is dropped.
        [LineNumberTable(new byte[] {161, 210, 111, 255, 160, 140, 69, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallAttributeInfoEvent(ICCNCall call, CCNCallAttributeInfo callAttribInfo)
        {
        }

        [LineNumberTable(new byte[] {161, 220, 108, 191, 83, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallPresentEvent(ICCNCall call)
        {
        }

        [LineNumberTable(new byte[] {161, 237, 111, 223, 119, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineIntercomInfoChangedEv(ICCNLine line)
        {
        }

        [LineNumberTable(new byte[] {161, 252, 111, 223, 160, 71, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineIntercomInfoRestorationFailedEv(ICCNLine line, int reason)
        {
        }

        [LineNumberTable(new byte[] {162, 5, 108, 191, 57, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineRecordingConfigChanged(ICCNLine line, int recordingConfig)
        {
        }

        [LineNumberTable(new byte[] {162, 14, 111, 191, 102, 116 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LinePickupGroupChanged(ICCNLine line, string oldPickupNumber, string oldPickupPartition, string newPickupNumber, string newPickupPartition)
        {
        }

        [LineNumberTable(new byte[] {158, 236, 99, 111, 223, 160, 120, 155 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineParkStatusEvent(ICCNLine line, CCNGlobalCallID gcid, string transactionID, int parkState, string parkDN, string parkDNPartition, string parkedParty, string parkedPartyPartition, bool isExisting)
        {
        }

        [LineNumberTable(new byte[] {162, 33, 108, 191, 83, 143 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallFeatureCancelledEvent(ICCNCall call, ICCNCall ccnConsultCall)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // The consult call is passed raw. It is not resolved to a CallImpl here.
                callImpl.cqh.featureCancelled(call, ccnConsultCall);
            }
        }

        [LineNumberTable(new byte[] {162, 42, 108, 191, 83, 143 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallOrphanStatusEvent(ICCNCall call, int status)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // The orphan status is forwarded unchanged for known calls only.
                callImpl.cqh.orphanStatusChanged(call, status);
            }
        }

        [LineNumberTable(new byte[] {162, 51, 108, 159, 67, 142 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallSendMediaToBIBStartedEvent(ICCNCall call)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // Reports only that media to the BIB started, with the observer's address.
                callImpl.cqh.mediaStreamStarted(call, observer.getAddress());
            }
        }

        [LineNumberTable(new byte[] {162, 59, 108, 159, 73, 143 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallSendMediaToBIBEndedEvent(ICCNCall call, int result)
        {
            CallImpl callImpl = getCall(call);
            if (callImpl != null)
            {
                // Forwards the result value unchanged to mediaStreamEnded.
                callImpl.cqh.mediaStreamEnded(call, observer.getAddress(), result);
            }
        }

        // Empty body. The monitor-terminated details are dropped.
        [LineNumberTable(new byte[] {162, 68, 111, 255, 160, 82, 69, 152 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineMonitorTerminatedEvent(ICCNLine line, int transactionID, int cause, string monitorTargetDN, string monitorTargetPartition, int monitorTargetCallID, string monitorInitiatorDeviceName)
        {
        }

        [LineNumberTable(new byte[] {162, 79, 108, 159, 52, 111 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LineAssociatedInfoChanged(ICCNLine line, string newVMPilot)
        {
        }

        [LineNumberTable(new byte[] {162, 86, 111, 191, 99, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallMonitorUpdatedEvent(ICCNCall ccnCall, int monitorType, int toneDirection)
        {
            CallImpl callImpl = getCall(ccnCall);
            if (callImpl != null)
            {
                // This is the third path into monitorUpdated. The monitorType argument fills the
                // same slot that monitorMode fills in the monitoring start and end handlers.
                callImpl.cqh.monitorUpdated(ccnCall, observer.getAddress(), monitorType, toneDirection);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getGlobalCallIDChangedEnabled()
        {
            // This and every other bool get...Enabled method return the same enabled flag, so each
            // such query is true after enableEvents and false after disableEvents or close.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getDTMFEnabled()
        {
            // The DTMF handler is empty, yet this still reports true whenever enabled is true.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallStateChangedEnabled()
        {
            // CallStateChanged is the one handler that also writes a debug trace when tracing is
            // on.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallPartyInfoChangedEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getExistingCallEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getNewCallEventEnabled()
        {
            // NewCall forwards to the observer without any CallImpl lookup.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getTransferStartedEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getTransferEndedEventEnabled()
        {
            return enabled;
        }

        // Failed transfers are requested separately from ended transfers. Both follow the enabled flag.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getTransferFailedEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getConferenceStartedEventEnabled()
        {
            // Conference start, end and failure are all answered from the one flag.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getConferenceEndedEventEnabled()
        {
            return enabled;
        }

        // Failed conferences are requested separately from ended conferences. Both follow the enabled flag.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getConferenceFailedEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getBargeStartedEventEnabled()
        {
            // Both barge handlers are empty, so a true answer here still leads to no forwarding.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getBargeEndedEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCBargeStartedEventEnabled()
        {
            return enabled;
        }

        // Unlike the other barge getter names, this one has no "Event" before "Enabled". The name
        // must match the interface exactly.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCBargeEndedEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallSelectChangedEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getPrivacyChangedEventEnabled()
        {
            return enabled;
        }

        // Unlike its neighbours, this getter returns an int rather than a bool, and it always
        // returns 0 for any state of the object. Callers must compare it as a number and not treat
        // it as a flag.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getToneChangedEnabled()
        {
            return 0;
        }

        [LineNumberTable(838)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallSecurityStatusUpdateEnabled()
        {
            // CallSecurityStatusUpdateEvent has an empty body, although this returns enabled.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getLineForwardAllStatusEnabled()
        {
            // LineCallForwardChanged has an empty body, so forward-all changes are dropped even
            // when this is true.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getLineInfoChangedEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getRingEnabled()
        {
            // The Ring handler is empty.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getExistingCallCompletedEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getHoldReversionEnabled()
        {
            // CallHoldReversionEvent has an empty body.
            return enabled;
        }

        [LineNumberTable(866)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getIntercomInfoChangedEnabled()
        {
            return enabled;
        }

        [LineNumberTable(870)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getIntercomInfoRestorationFailedEnabled()
        {
            // LineIntercomInfoRestorationFailedEv ignores both its arguments.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallRecordingStartedEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallRecordingEndedEventEnabled()
        {
            // CallRecordingEndedEvent forwards only endings whose cause is nonzero.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallMonitoringStartedEventEnabled()
        {
            // Monitoring start and end share the monitorUpdated path.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallMonitoringEndedEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallAttributeInfoEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallPresentEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallFeatureCancelledEventEnabled()
        {
            return enabled;
        }

        [LineNumberTable(902)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getParkStatusEventEnabled()
        {
            // LineParkStatusEvent has an empty body, so park status is dropped.
            return enabled;
        }

        [LineNumberTable(906)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getMonitoringTerminatedEventEnabled()
        {
            // LineMonitorTerminatedEvent has an empty body.
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallOrphanStatusEventEnabled()
        {
            return enabled;
        }

        // LineHuntCallStatus has no matching handler in this class, yet this getter still asks for
        // the event.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getLineHuntCallStatusEventEnabled()
        {
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallMonitorUpdatedEventEnabled()
        {
            // Covers CallMonitorUpdatedEvent, which forwards monitor type and tone direction to
            // the call's cqh.
            return enabled;
        }

        // The BIB getter covers both the started and ended BIB handlers above. Turning it off
        // would affect both together.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool getCallSendMediaToBIBEventsEnabled()
        {
            return enabled;
        }
    }
}
