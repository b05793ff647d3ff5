/*
 * Callback interface an application implements for each open line. Line calls these methods on the
 * provider's single event thread, one event at a time, after bringing the affected call leg up to
 * date. For most events it first asks the matching get...Enabled method and drops the event when
 * that returns false. A slow handler therefore delays every later event of the session, but not
 * the network connection. The methods receive the line and call objects the provider already
 * tracks, so the same ICCNCall instance arrives for every event of one leg.
 */
namespace com.calranex.cti.client
{
	/// <summary>
	/// The observer of an open line: the line and call events the CTI Manager reports for it, and
	/// for each kind of event whether the observer wants it.
	/// </summary>
	public interface ICCNLineEvents
	{
		void LineOutOfService(ICCNLine ccnLine, int reason);

		/// <summary>
		/// Line delivers this for every in-service event without asking any enabled flag.
		/// </summary>
		void LineInService(ICCNLine ccnLine);

		void AutoAcceptStatusChanged(ICCNLine line, int autoAcceptStatus);

		void LineClosed(ICCNLine ccnLine, int reason);

		void LineInfoChanged(ICCNLineInfo info);

		void ToneChanged(ICCNCall call, int tone, int featureID, int whichCodeRequired, int tonedirection);

		/// <summary>
		/// By the time this runs the call already holds the new state and party details, so the
		/// passed callInfo matches state.
		/// </summary>
		void CallStateChanged(ICCNCall call, ICCNCallInfo callInfo, int state, int cause, string fwdDestination, string mediaDeviceName, int mediaResourceId, int overallCallSecurityStatus);

		/// <summary>
		/// Line sends existing-call events to ExistingCall instead, so a given event reaches only
		/// one of these two methods, each under its own enabled flag.
		/// </summary>
		void NewCall(ICCNCall call, ICCNCallInfo callInfo, int state, byte[] userData, int auxiliaryData, int farEndpointCallManagerID, int farEndpointType, string mediaDeviceName, int mediaResourceId);

		/// <summary>
		/// cause is taken from the existing-call event; as for NewCall, the call is updated from
		/// the event before this runs.
		/// </summary>
		void ExistingCall(ICCNCall call, ICCNCallInfo callInfo, int state, byte[] userData, int auxiliaryData, int farEndpointCallManagerID, int farEndpointType, int cause, CCNParticipantInfo[] confParties, string mediaDeviceName, int mediaResourceId, bool mediaTransmitActive, bool mediaReceiveActive, bool bHoldReversionDelivered, string localConferenceBridgeId, string localConferenceBridgeName, bool bAdvanceAdhocConference, int overallCallSecurityStatus, string localConferenceBridgePartition);

		void CallSecurityStatusUpdateEvent(ICCNCall call, int overallCallSecurityStatus);

		/// <summary>
		/// Line removes the leg from the provider's call map before calling this, so the call no
		/// longer appears in EnumerateCalls; no enabled flag is asked.
		/// </summary>
		void CallClosed(ICCNCall call, CCNCallID callID, CCNGlobalCallID globalCallID, int reason);

		void DTMF(ICCNCall call, int digit);

		void Ring(ICCNCall call);

		/// <summary>
		/// oldCallID is what the call held before the change; newCallID is already set on the call
		/// when this runs.
		/// </summary>
		void GlobalCallIDChanged(ICCNCall call, ICCNCallInfo callInfo, CCNGlobalCallID oldCallID, CCNGlobalCallID newCallID);

		void PlayDTMFComplete(ICCNCall call, int completionID, int result);

		/// <summary>
		/// The call keeps its previous state; only its party details are replaced before this runs.
		/// </summary>
		void CallPartyInfoChanged(ICCNCall call, ICCNCallInfo callInfo, bool callingPartyChanged, bool calledPartyChanged, int farEndPointType);

		void CallPrivacyChangedEvent(ICCNCall call, string callingParty, string callingPartyName, string calledParty, string calledPartyName, string unModifiedCallingParty, string unModifiedCalledParty, int reason, bool callingPi, bool callingNamePi, bool calledPi, bool calledNamePi, string unicodeCallingPartyName, string unicodeCalledPartyName, int unicodeCallingPartyLocale, int unicodeCalledPartyLocale, string callingPartyPartition, string calledPartyPartition, string globalizedCallingParty);

		void CallSelectChangedEvent(ICCNCall call, string callingParty, string callingPartyName, string calledParty, string calledPartyName, string unModifiedCallingParty, string unModifiedCalledParty, int reason, bool callingPi, bool callingNamePi, bool calledPi, bool calledNamePi, string unicodeCallingPartyName, string unicodeCalledPartyName, int unicodeCallingPartyLocale, int unicodeCalledPartyLocale, string callingPartyPartition, string calledPartyPartition, string globalizedCallingParty);

		void CallHoldReversionEvent(ICCNCall call);

		/// <summary>
		/// Line calls this without asking an enabled flag. otherParties is an empty array, never
		/// null, when the event lists none, and idleCalls holds only the legs the line still knows.
		/// </summary>
		void ConferenceStateChanged(ICCNCall call, int conferenceStateChangedID, CCNGlobalCallID newCallID, int modifyStatus, CCNParticipantInfo changedParty, CCNParticipantInfo[] otherParties, CCNParticipantInfo controller, int reason, ICCNCall[] idleCalls, CCNParticipantInfo requestorParticipantInfo, string requestorDeviceName, string localConferenceBridgeId, string localConferenceBridgeName, bool bAdvanceAdhocConference, string localConferenceBridgePartition);

		void LineCallForwardChanged(ICCNLine ccnLine, CCNCallForwardInformation[] forwardArray);

		/// <summary>
		/// The global call IDs and both controller call IDs are built from the line's own
		/// CallManager ID and the numbers in the event.
		/// </summary>
		void LineTransferStartedEvent(ICCNLine ccnLine, int transactionID, string controllerNumber, string controllerName, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID otherCallGCID, int survivingCallType, int otherCallType, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition, string controllerDeviceName, string controllerHuntMemberDN, string controllerHuntMemberPartition, CCNCallID finalControllerCi, CCNCallID otherControllerCi);

		/// <summary>
		/// Line asks getTransferEndedEventEnabled when success is true and
		/// getTransferFailedEventEnabled when it is false; idleCalls omits call numbers the line
		/// has no leg for.
		/// </summary>
		void LineTransferEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse, ICCNCall[] idleCalls);

		/// <summary>
		/// otherCallGCIDs has one entry per other call in the event, each paired with the line's
		/// CallManager ID.
		/// </summary>
		void LineConferenceStartedEvent(ICCNLine ccnLine, int transactionID, string controllerNumber, string controllerName, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID[] otherCallGCIDs, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition, string requestorNumber, string requestorName, int survivingCallType, int[] otherCallTypes, string unicodeRequestorName, int unicodeRequestorNameLocal, CCNPartyDnInfo requestorPartyDNInfo, string controllerDeviceName, string requestorDeviceName, string controllerHuntMemberDN, string controllerHuntMemberPartition, string requestorHuntMemberDN, string requestorHuntMemberPartition);

		/// <summary>
		/// Gated like the transfer end: success picks between getConferenceEndedEventEnabled and
		/// getConferenceFailedEventEnabled.
		/// </summary>
		void LineConferenceEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse, ICCNCall[] idleCalls, string controllerHuntMemberDN, string controllerHuntMemberPartition, string requestorHuntMemberDN, string requestorHuntMemberPartition);

		void LineBargeStartedEvent(ICCNLine ccnLine, int transactionID, string controllerName, string controllerNumber, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID otherCallGCID, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition);

		void LineBargeEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse);

		void LineCBargeStartedEvent(ICCNLine ccnLine, int transactionID, string controllerName, string controllerNumber, CCNGlobalCallID survivingCallGCID, CCNGlobalCallID otherCallGCID, bool bRemoteInUse, string unicodeControllerName, int controllerlocale, string controllerPartition, string requestorNumber, string requestorName, string unicodeRequestorName, int unicodeRequestorNameLocale, CCNPartyDnInfo requestorPartyDNInfo);

		void LineCBargeEndedEvent(ICCNLine ccnLine, int transactionID, bool success, bool bRemoteInUse);

		void ExistingCallCompletedEvent(ICCNLine line);

		void CallRecordingStartedEvent(ICCNCall call);

		void CallRecordingEndedEvent(ICCNCall call, int cause, int clearType);

		/// <summary>
		/// Delivered under getCallMonitoringStartedEventEnabled, after the line has made sure it
		/// has a leg for the monitored call.
		/// </summary>
		void CallMonitoringStartedEvent(ICCNCall call, int monitorMode, int toneDirection);

		void CallMonitoringEndedEvent(ICCNCall call, int monitorMode, int cause, int clearType, int toneDirection);

		void CallAttributeInfoEvent(ICCNCall call, CCNCallAttributeInfo callAttribInfo);

		void CallPresentEvent(ICCNCall call);

		void LineIntercomInfoChangedEv(ICCNLine line);

		void LineIntercomInfoRestorationFailedEv(ICCNLine line, int reason);

		void LineRecordingConfigChanged(ICCNLine line, int recordingConfig);

		void LinePickupGroupChanged(ICCNLine line, string oldPickupNumber, string oldPickupPartition, string newPickupNumber, string newPickupPartition);

		/// <summary>
		/// The park transaction ID arrives as a string here, unlike the integer transaction IDs of
		/// transfer and conference events.
		/// </summary>
		void LineParkStatusEvent(ICCNLine line, CCNGlobalCallID gcid, string transactionID, int parkState, string parkDN, string parkDNPartition, string parkedParty, string parkedPartyPartition, bool isExisting);

		void CallFeatureCancelledEvent(ICCNCall call, ICCNCall ccnConsultCall);

		void CallOrphanStatusEvent(ICCNCall call, int status);

		void CallSendMediaToBIBStartedEvent(ICCNCall call);

		void CallSendMediaToBIBEndedEvent(ICCNCall call, int result);

		void LineMonitorTerminatedEvent(ICCNLine line, int transactionID, int cause, string monitorTargetDN, string monitorTargetPartition, int monitorTargetCallID, string monitorInitiatorDeviceName);

		void LineAssociatedInfoChanged(ICCNLine line, string newVMPilot);

		void CallMonitorUpdatedEvent(ICCNCall ccnCall, int monitorType, int toneDirection);

		/// <summary>
		/// Line asks these flags on every event rather than once, so an observer can switch an
		/// event kind on or off while the line stays open.
		/// </summary>
		bool getGlobalCallIDChangedEnabled();

		bool getDTMFEnabled();

		bool getCallStateChangedEnabled();

		bool getCallPartyInfoChangedEnabled();

		bool getExistingCallEventEnabled();

		bool getNewCallEventEnabled();

		bool getTransferStartedEventEnabled();

		bool getTransferEndedEventEnabled();

		bool getTransferFailedEventEnabled();

		bool getConferenceStartedEventEnabled();

		bool getConferenceEndedEventEnabled();

		bool getConferenceFailedEventEnabled();

		bool getBargeStartedEventEnabled();

		bool getBargeEndedEventEnabled();

		bool getCBargeStartedEventEnabled();

		bool getCBargeEndedEnabled();

		bool getCallSelectChangedEventEnabled();

		bool getPrivacyChangedEventEnabled();

		/// <summary>
		/// Returns an int, unlike the boolean flags around it.
		/// </summary>
		int getToneChangedEnabled();

		bool getCallSecurityStatusUpdateEnabled();

		bool getLineForwardAllStatusEnabled();

		bool getLineInfoChangedEnabled();

		bool getRingEnabled();

		bool getExistingCallCompletedEnabled();

		bool getHoldReversionEnabled();

		bool getIntercomInfoChangedEnabled();

		bool getIntercomInfoRestorationFailedEnabled();

		bool getCallRecordingStartedEventEnabled();

		bool getCallRecordingEndedEventEnabled();

		bool getCallMonitoringStartedEventEnabled();

		bool getCallMonitoringEndedEventEnabled();

		bool getCallAttributeInfoEventEnabled();

		bool getCallPresentEventEnabled();

		bool getCallFeatureCancelledEventEnabled();

		bool getParkStatusEventEnabled();

		bool getMonitoringTerminatedEventEnabled();

		bool getCallOrphanStatusEventEnabled();

		bool getLineHuntCallStatusEventEnabled();

		bool getCallMonitorUpdatedEventEnabled();

		bool getCallSendMediaToBIBEventsEnabled();
	}
}
