/*
 * Turns park status reports from a line into provider call-park events and accepts every other
 * line event without acting on it. The constructor stores the provider and calls enableEvents, so
 * a new observer already answers true from getParkStatusEventEnabled. enableEvents and
 * disableEvents write the single enabled flag that this getter reads. LineParkStatusEvent does not
 * consult that flag and forwards whenever it is called. Every other get*Enabled method returns a
 * constant false or zero, so enabled is the only field that changes after construction.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using java.lang;
using com.calranex.cti.client;
using com.calranex.jtapi;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.calranex.jtapi
{
	/// <summary>
	/// The Implements attribute names the Java interface this .NET class stands in for. It must
	/// stay in step with the ICCNLineEvents base listed below, or callers on the Java side will not
	/// see the class as a line-event listener.
	/// </summary>
	[Implements(new string[] { "com.calranex.cti.client.ICCNLineEvents" })]
	public sealed class ParkDnObserverImpl : java.lang.Object, ICCNLineEvents
	{
		// The line this observer is attached to. No shown member assigns it, so code here must not
		// expect it to be set.
		internal ICCNLine line;

		// Provider identifier kept beside the provider reference. It is never read or written in
		// this class.
		internal string providerID;

		// The provider passed to the constructor; park status goes to its observers.
		internal ProviderImpl provider;

		// On/off flag set by enableEvents and disableEvents; getParkStatusEventEnabled reports it.
		internal bool enabled;

		// Creates the observer for a provider, with park status reporting on.
		[LineNumberTable(new byte[]
		{
			159, 176, 232, 53, 231, 76, 103, 135,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ParkDnObserverImpl(ProviderImpl provider)
		{
			// LineParkStatusEvent calls through this reference with no null check, so a null
			// provider makes that handler throw NullReferenceException on its first event.
			this.provider = provider;
			// Runs after the provider is stored, leaving enabled true, so
			// getParkStatusEventEnabled answers true from construction until disableEvents is
			// called.
			enableEvents();
		}

		// Every handler from here on but LineParkStatusEvent has an empty body. An event is accepted and dropped with no
		// effect on the fields, so receiving one in any order, twice, or with null arguments
		// changes nothing.
		[LineNumberTable(new byte[] { 0, 108, 191, 39 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineOutOfService(int reason)
		{
		}

		// This overload takes the line as an argument. Like the overload without a line, it has no
		// effect.
		[LineNumberTable(new byte[] { 7, 108, 191, 28 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineOutOfService(ICCNLine line, int reason)
		{
		}

		// The line field is left untouched, so a line coming into service does not assign it.
		[LineNumberTable(new byte[] { 14, 108, 191, 33 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineInService()
		{
		}

		// The auto-accept status number is discarded, and no getter's result depends on it.
		[LineNumberTable(new byte[] { 21, 108, 191, 28 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AutoAcceptStatusChanged(ICCNLine line, int autoAcceptStatus)
		{
		}

		// The line argument is not copied into the line field, which therefore keeps whatever
		// value it had.
		[LineNumberTable(new byte[] { 28, 108, 191, 28 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineInService(ICCNLine line)
		{
		}

		// Closing the line does not call disableEvents, so enabled stays as it was and
		// getParkStatusEventEnabled can still answer true after a close.
		[LineNumberTable(new byte[] { 35, 108, 191, 39 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineClosed(int reason)
		{
		}

		// Like the overload without a line, this leaves enabled unchanged and stores neither the
		// line nor the reason.
		[LineNumberTable(new byte[] { 42, 108, 191, 28 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineClosed(ICCNLine line, int reason)
		{
		}

		// Does nothing; getLineInfoChangedEnabled reports line info changes as off.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineInfoChanged(ICCNLineInfo info)
		{
		}

		// Does nothing. Tone events are also switched off by getToneChangedEnabled.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ToneChanged(ICCNCall call, int tone, int featureID, int whichCodeRequired, int direction)
		{
		}

		// Call state changes are reported as off, and nothing happens here. This includes the
		// forward destination and media details.
		[LineNumberTable(new byte[]
		{
			64, 124, 135, 111, 255, 160, 190, 71,
			255, 41, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallStateChanged(ICCNCall call, ICCNCallInfo callInfo, int state, int cause, string fwdDestination, string mediaDeviceName, int mediaResourceId, int overallCallSecurityStatus)
		{
		}

		// A new call on the park number is accepted with no tracking. The userData array is never
		// read, so a null or empty array has no effect.
		[LineNumberTable(new byte[] { 84, 111, 255, 160, 103, 75 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NewCall(ICCNCall call, ICCNCallInfo callInfo, int state, byte[] userData, int auxiliaryData, int farEndpointCallManagerID, int farEndpointType, string mediaDeviceName, int mediaResourceId)
		{
		}

		// Calls already present when the line opens arrive here. The conference party array is
		// never read.
		[LineNumberTable(new byte[]
		{
			105, 124, 135, 111, 255, 160, 173, 71,
			255, 41, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExistingCall(ICCNCall call, ICCNCallInfo callInfo, int state, byte[] userData, int auxiliaryData, int farEndpointCallManagerID, int farEndpointType, int cause, CCNParticipantInfo[] confParties, string mediaDeviceName, int mediaResourceId, bool mediaTransmitActive, bool mediaReceiveActive, bool bHoldReversionDelivered, string localConferenceBridgeId, string localConferenceBridgeName, bool bAdvanceAdhocConference, int overallCallSecurityStatus, string localConferenceBridgePartition)
		{
		}

		// The security status is dropped, and getCallSecurityStatusUpdateEnabled also answers
		// false.
		[LineNumberTable(new byte[] { 125, 108, 191, 95 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallSecurityStatusUpdateEvent(ICCNCall call, int overallCallSecurityStatus)
		{
		}

		// Call teardown keeps no per-call state here, so a close event for a call that was never
		// seen has no effect.
		[LineNumberTable(new byte[]
		{
			160, 68, 108, 159, 67, 124, 135, 111,
			255, 114, 75, 220
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallClosed(ICCNCall call, CCNCallID callID, CCNGlobalCallID globalCallID, int reason)
		{
		}

		// Digits are not buffered, so a sequence of DTMF events leaves no trace, and
		// getDTMFEnabled answers false.
		[LineNumberTable(new byte[] { 160, 93, 108, 191, 85 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DTMF(ICCNCall call, int digit)
		{
		}

		// getRingEnabled answers false, and this body matches that by doing nothing.
		[LineNumberTable(new byte[]
		{
			160, 100, 108, 159, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Ring(ICCNCall call)
		{
		}

		// Neither the old nor the new global call ID is recorded. LineParkStatusEvent does not
		// pass its gcid on either, so no ID mapping exists to update.
		[LineNumberTable(new byte[] { 160, 106, 111, 223, 160, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GlobalCallIDChanged(ICCNCall call, ICCNCallInfo callInfo, CCNGlobalCallID oldCallID, CCNGlobalCallID newCallID)
		{
		}

		// The completion ID and result are both ignored, so a failed playback looks the same here
		// as a successful one.
		[LineNumberTable(new byte[] { 160, 114, 111, 191, 116 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PlayDTMFComplete(ICCNCall call, int completionID, int result)
		{
		}

		// The two changed flags are not inspected, and getCallPartyInfoChangedEnabled answers
		// false.
		[LineNumberTable(new byte[] { 159, 83, 69, 111, 255, 160, 75, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallPartyInfoChanged(ICCNCall call, ICCNCallInfo callInfo, bool callingPartyChanged, bool calledPartyChanged, int farEndPointType)
		{
		}

		// None of the nineteen parameters is read, so null strings or out-of-range locale numbers
		// make no difference. getPrivacyChangedEventEnabled answers false.
		[LineNumberTable(new byte[] { 160, 137, 111, 255, 160, 149, 74 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallPrivacyChangedEvent(ICCNCall call, string callingParty, string callingPartyName, string calledParty, string calledPartyName, string unModifiedCallingParty, string unModifiedCalledParty, int reason, bool callingPi, bool callingNamePi, bool calledPi, bool calledNamePi, string unicodecallingParty, string unicodeCalledParty, int callingPartylocale, int calledpartylocale, string callingPartition, string calledPartition, string globalizedCallingParty)
		{
		}

		// Takes the same parameter list as CallPrivacyChangedEvent and likewise reads none of it.
		// getCallSelectChangedEventEnabled answers false.
		[LineNumberTable(new byte[] { 160, 157, 111, 255, 160, 170, 74 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallSelectChangedEvent(ICCNCall call, string callingParty, string callingPartyName, string calledParty, string calledPartyName, string unModifiedCallingParty, string unModifiedCalledParty, int reason, bool callingPi, bool callingNamePi, bool calledPi, bool calledNamePi, string unicodecallingParty, string unicodeCalledParty, int callingPartylocale, int calledpartylocale, string callingPartition, string calledPartition, string globalizedCallingParty)
		{
		}

		// The participant and idle-call arrays are never indexed, so null or empty arrays are
		// accepted without error.
		[LineNumberTable(new byte[] { 160, 174, 111, 255, 160, 166, 71 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ConferenceStateChanged(ICCNCall call, int conferenceStateChangedID, CCNGlobalCallID newCallID, int modifyStatus, CCNParticipantInfo changedParty, CCNParticipantInfo[] otherParties, CCNParticipantInfo controller, int reason, ICCNCall[] idleCalls, CCNParticipantInfo requestorParticipantInfo, string requestorDeviceName, string localConferenceBridgeId, string localConferenceBridgeName, bool bAdvanceAdhocConference, string localConferenceBridgePartition)
		{
		}

		// The forward array is never iterated, so a null or empty array is accepted.
		// getLineForwardAllStatusEnabled answers false.
		[LineNumberTable(new byte[] { 160, 185, 108, 223, 84 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineCallForwardChanged(CCNCallForwardInformation[] forwardArray)
		{
		}

		// Matches the overload without a line, and the line argument is not stored.
		[LineNumberTable(new byte[] { 160, 193, 108, 223, 79 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineCallForwardChanged(ICCNLine line, CCNCallForwardInformation[] forwardArray)
		{
		}

		// No transfer is tracked by transactionID, so a later LineTransferEndedEvent has nothing
		// to match against.
		[LineNumberTable(new byte[] { 160, 205, 111, 255, 160, 174, 73 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineTransferStartedEvent(ICCNLine ccnLine, int transactionID, string controllerNumber, string controllerName, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID otherCallGCID, int survivingCallType, int otherCallType, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition, string controllerDeviceName, string controllerHuntDN, string controllerHuntPartition, CCNCallID finalControllerCi, CCNCallID otherControllerCi)
		{
		}

		// The success flag is not read, so a transfer that succeeded and one that failed leave the
		// same state here.
		[LineNumberTable(new byte[] { 159, 59, 98, 111, 191, 95 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineTransferEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse, ICCNCall[] idleCalls)
		{
		}

		// The otherCallGCIDs and otherCallTypes arrays are not read, so their lengths do not have
		// to agree.
		[LineNumberTable(new byte[]
		{
			160, 231, 111, 255, 160, 132, 72, 104,
			63, 24, 198
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineConferenceStartedEvent(ICCNLine ccnLine, int transactionID, string controllerNumber, string controllerName, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID[] otherCallGCIDs, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition, string requestorNumber, string requestorName, int survivingCallType, int[] otherCallTypes, string unicodeRequestorName, int unicodeRequestorNameLocal, CCNPartyDnInfo requestorPartyDNInfo, string controllerDeviceName, string requestorDeviceName, string controllerHuntDN, string controllerHuntPartition, string requestorHuntDN, string requestorHuntPartition)
		{
		}

		// Like the transfer end, the success flag and idleCalls are ignored and no transaction
		// state exists to clear.
		[LineNumberTable(new byte[] { 159, 52, 162, 111, 191, 95 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineConferenceEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse, ICCNCall[] idleCalls, string controllerHuntDN, string controllerHuntPartition, string requestorHuntDN, string requestorHuntPartition)
		{
		}

		// Barge starts are not tracked, and getBargeStartedEventEnabled answers false.
		[LineNumberTable(new byte[] { 159, 49, 131, 111, 255, 160, 131, 73 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineBargeStartedEvent(ICCNLine ccnLine, int transactionID, string controllerName, string controllerNumber, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID otherCallGCID, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition)
		{
		}

		// No matching start was recorded, so an end with an unknown transactionID has no effect.
		[LineNumberTable(new byte[] { 159, 46, 165, 111, 191, 111 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineBargeEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse)
		{
		}

		// The requestor details, including requestorPartyDNInfo, are not read, so null is
		// accepted. getCBargeStartedEventEnabled answers false.
		[LineNumberTable(new byte[] { 159, 43, 163, 111, 255, 160, 131, 74 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineCBargeStartedEvent(ICCNLine ccnLine, int transactionID, string controllerName, string controllerNumber, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID otherCallGCID, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition, string requestorNumber, string requestorName, string unicodeRequestorName, int unicodeRequestorNameLocal, CCNPartyDnInfo requestorPartyDNInfo)
		{
		}

		// The matching getter is named getCBargeEndedEnabled and answers false.
		[LineNumberTable(new byte[] { 159, 39, 101, 111, 191, 111 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineCBargeEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse)
		{
		}

		// No existing calls were collected by ExistingCall, so this marker has nothing to finish.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExistingCallCompletedEvent(ICCNLine line)
		{
		}

		// getHoldReversionEnabled answers false, and the call is not inspected.
		[LineNumberTable(new byte[] { 161, 54, 108, 159, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallHoldReversionEvent(ICCNCall call)
		{
		}

		// Recording state is not kept per call, so a start without an end leaves nothing behind.
		[LineNumberTable(new byte[] { 161, 60, 108, 159, 43 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallRecordingStartedEvent(ICCNCall call)
		{
		}

		// The cause and clear type are ignored, and getCallRecordingEndedEventEnabled answers
		// false.
		[LineNumberTable(new byte[] { 161, 66, 108, 159, 43 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallRecordingEndedEvent(ICCNCall call, int cause, int clearType)
		{
		}

		// Neither the monitor mode nor the tone direction is stored.
		[LineNumberTable(new byte[] { 161, 72, 108, 159, 43 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallMonitoringStartedEvent(ICCNCall call, int monitorMode, int toneDirection)
		{
		}

		// No monitoring session was recorded at start, so this end has nothing to remove.
		[LineNumberTable(new byte[] { 161, 78, 108, 159, 43 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallMonitoringEndedEvent(ICCNCall call, int monitorMode, int cause, int clearType, int toneDirection)
		{
		}

		// The attribute info object is not dereferenced, so null is accepted.
		[LineNumberTable(new byte[] { 161, 84, 108, 159, 43 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallAttributeInfoEvent(ICCNCall call, CCNCallAttributeInfo callAttribInfo)
		{
		}

		// getCallPresentEventEnabled answers false, and the call is not examined.
		[LineNumberTable(new byte[] { 161, 90, 108, 159, 43 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallPresentEvent(ICCNCall call)
		{
		}

		// Intercom settings are not cached, so a change has nothing to refresh.
		[LineNumberTable(new byte[] { 161, 105, 111, 223, 121 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineIntercomInfoChangedEv(ICCNLine line)
		{
		}

		// The failure reason is discarded, and getIntercomInfoRestorationFailedEnabled answers
		// false.
		[LineNumberTable(new byte[] { 161, 119, 111, 223, 160, 73 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineIntercomInfoRestorationFailedEv(ICCNLine line, int reason)
		{
		}

		// The recording configuration value is not kept.
		[LineNumberTable(new byte[] { 161, 127, 108, 159, 64 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineRecordingConfigChanged(ICCNLine line, int recordingConfig)
		{
		}

		// The old and new pickup number and partition pairs are not compared or stored, so
		// identical values are accepted too.
		[LineNumberTable(new byte[] { 161, 134, 111, 191, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LinePickupGroupChanged(ICCNLine line, string oldPickupNumber, string oldPickupPartition, string newPickupNumber, string newPickupPartition)
		{
		}

		// Neither call reference is read, so null values for either are accepted.
		[LineNumberTable(new byte[] { 161, 141, 108, 191, 85 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallFeatureCancelledEvent(ICCNCall call, ICCNCall ccnConsultCall)
		{
		}

		// Park status is where events about parked calls arrive. The handler hands each to the
		// provider's observers.
		[LineNumberTable(new byte[] { 159, 13, 163, 111, 255, 160, 122, 70 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineParkStatusEvent(ICCNLine line, CCNGlobalCallID gcid, string transactionID, int parkState, string parkDN, string parkDNPartition, string parkedParty, string parkedPartyPartition, bool isExisting)
		{
			// Only parkState, parkDN and parkedParty go into the event. The line, gcid,
			// transactionID, both partitions and isExisting are dropped. For example, parkDN
			// "7001" with parkedParty "2002" builds the same event whether isExisting is true or
			// false, and whatever the partitions are. The enabled flag is not checked, and no
			// try/catch surrounds the delivery, so an exception from deliverToObservers reaches
			// the caller of this handler.
			provider.deliverToObservers(new CalranexProvCallParkEvImpl(parkState, parkDN, parkedParty));
		}

		// The monitor target and initiator are not recorded, and
		// getMonitoringTerminatedEventEnabled answers false.
		[LineNumberTable(new byte[] { 161, 160, 111, 255, 160, 84, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineMonitorTerminatedEvent(ICCNLine line, int transactionID, int cause, string monitorTargetDN, string monitorTargetPartition, int monitorTargetCallID, string monitorInitiatorDeviceName)
		{
		}

		// The new voicemail pilot string is not stored, so null or empty values are accepted.
		[LineNumberTable(new byte[] { 161, 169, 108, 159, 54 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LineAssociatedInfoChanged(ICCNLine line, string newVMPilot)
		{
		}

		// The orphan status number is ignored, and getCallOrphanStatusEventEnabled answers false.
		[LineNumberTable(new byte[] { 161, 175, 108, 159, 54 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallOrphanStatusEvent(ICCNCall call, int status)
		{
		}

		// Start and end of the BIB media are not paired, because nothing is recorded here.
		[LineNumberTable(new byte[] { 161, 181, 108, 159, 48 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallSendMediaToBIBStartedEvent(ICCNCall call)
		{
		}

		// The result code is discarded, so success and failure cannot be told apart here.
		[LineNumberTable(new byte[] { 161, 187, 108, 159, 54 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallSendMediaToBIBEndedEvent(ICCNCall call, int result)
		{
		}

		// Monitor type and tone direction are dropped, and getCallMonitorUpdatedEventEnabled
		// answers false.
		[LineNumberTable(new byte[] { 161, 193, 108, 191, 80 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallMonitorUpdatedEvent(ICCNCall call, int monitorType, int toneDirection)
		{
		}

		// Turns park status reporting on.
		[LineNumberTable(new byte[] { 161, 203, 135, 189, 2, 97, 159, 5 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void enableEvents()
		{
			// The constructor and outside callers both reach this. Calling it again when the flag
			// is already true changes nothing.
			enabled = true;
		}

		// Turns park status reporting off.
		[LineNumberTable(new byte[] { 161, 215, 135, 189, 2, 97, 159, 5 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void disableEvents()
		{
			// This changes only the flag that getParkStatusEventEnabled returns. It does not
			// detach from the line or the provider, and LineParkStatusEvent still forwards if it
			// is called afterwards. Repeated calls leave the flag false.
			enabled = false;
		}

		// From here to the end, each get*Enabled tells the line which events to deliver: only park
		// status, while events are enabled.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getGlobalCallIDChangedEnabled()
		{
			// A constant false, independent of enabled, so disableEvents and enableEvents never
			// change this answer.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getDTMFEnabled()
		{
			// Matches the empty DTMF handler, which would drop any digits anyway.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallStateChangedEnabled()
		{
			// Constant false, so the call details that CallStateChanged receives are not requested
			// from here.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallPartyInfoChangedEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getExistingCallEventEnabled()
		{
			// ExistingCall and ExistingCallCompletedEvent both have empty bodies, and this answer
			// agrees with them.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getNewCallEventEnabled()
		{
			// New calls on the park number are answered as off. Parked calls reach the provider
			// only through the park status path.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getLineForwardAllStatusEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getLineInfoChangedEnabled()
		{
			// Constant false, in line with LineInfoChanged having no body.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getToneChangedEnabled()
		{
			// Tone changes are reported as off. This getter returns an int rather
			// than a bool, so the zero here is a numeric setting and not false. Any other value
			// turns tone reporting on with whatever meaning the line side gives that number.
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getRingEnabled()
		{
			// Like the other call event getters, this answer does not follow the enabled flag.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getTransferStartedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getTransferEndedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getTransferFailedEventEnabled()
		{
			// No handler for a failed transfer appears here, and this getter answers false
			// regardless.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getConferenceStartedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getConferenceEndedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getConferenceFailedEventEnabled()
		{
			// As with transfers, a failed conference has no handler here and the getter answers
			// false.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getBargeStartedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getBargeEndedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCBargeStartedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCBargeEndedEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallSelectChangedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getPrivacyChangedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getExistingCallCompletedEnabled()
		{
			// Answers false, consistent with ExistingCallCompletedEvent doing nothing.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getHoldReversionEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getIntercomInfoChangedEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getIntercomInfoRestorationFailedEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallRecordingStartedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallRecordingEndedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallMonitoringStartedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallMonitoringEndedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallAttributeInfoEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallSecurityStatusUpdateEnabled()
		{
			// Constant false, even while park status reporting is enabled.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallPresentEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getParkStatusEventEnabled()
		{
			// Returns the one mutable field. It is true after construction, false after
			// disableEvents and true again after enableEvents, whichever call ran last.
			return enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallFeatureCancelledEventEnabled()
		{
			// Constant false, so only getParkStatusEventEnabled can answer true among the bool
			// getters.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getMonitoringTerminatedEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallOrphanStatusEventEnabled()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getLineHuntCallStatusEventEnabled()
		{
			// A hunt call status getter with no matching handler here. It answers false.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallMonitorUpdatedEventEnabled()
		{
			return false;
		}

		// Last getter. Like the rest but park status, it reports its event as off.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCallSendMediaToBIBEventsEnabled()
		{
			// Constant false, independent of enabled, like every getter other than
			// getParkStatusEventEnabled.
			return false;
		}
	}
}
