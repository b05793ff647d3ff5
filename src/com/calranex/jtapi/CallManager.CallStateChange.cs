/*
 * Translates one call-state change reported for an address into connection, terminal-connection
 * and call-level updates on this CallManager's call object crr. processCallStateChange looks up
 * the address's connection in crt and its terminal connection in crv, binds the incoming call to
 * them, and then switches on callState. Most branches run in the same order: setConnectionState,
 * contains, setTerminalConnectionState, ctiDebugTrace, and then an addConnection call with a null
 * address for the call as a whole. The offering, connected, proceeding, ringback and progressing
 * branches also resolve other parties' addresses, and some of these create connections for them
 * through connectionFor, using party info built from the CCN call info. The idle branch decides
 * whether the whole call may be dropped, based on the other addresses still connected and on
 * shared fields such as csa, cry, crz and crt.
 */
using System;
using System.Runtime.CompilerServices;
using com.calranex.cti.client;
using com.calranex.jtapi.extensions;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.calranex.jtapi
{
    public sealed partial class CallManager : global::java.lang.Object
    {

		/// <summary>
		/// Handles one state change. callState selects the branch, and the cause and reason values
		/// are passed through to the event helpers. A callState with no case, and case 0, return
		/// without raising events. Even so, the lookups, the crr.Q assignment and bindCCNCall have
		/// already run before the switch.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final), MethodImpl(MethodImplOptions.NoInlining)]
		private void processCallStateChange(ICCNCall call, int callState, int reasonCode, AddressImpl address, int cause, int extraCause, string fwdDestination, int callReason, JTAPICallInfo callInfo, int eventCause)
		{
			// Calling and called addresses are read from the call before any branch runs.
			// calledAddress may later be replaced by resolveCalledAddress in the proceeding and
			// ringback branches when it is null here.
			AddressImpl calledAddress = (AddressImpl) crr.getCalledAddress();
			AddressImpl callingAddress = (AddressImpl) crr.getCallingAddress();
			// Connection for this address, looked up by address. The offering and disconnected
			// branches read its state directly before deciding whether to continue.
			ConnectionImpl connection = (ConnectionImpl) crt.get(address);
			// The terminal-connection key is the device name joined to the address name; for
			// example, device "devA" and address "1000" give "devA1000". The result may be null,
			// and the offering and idle branches test for that before raising terminal events.
			TerminalConnectionImpl terminalConnection = (TerminalConnectionImpl) crv.get(call.getDeviceName() + address.getName());
			// semaphoreState is computed once here and passed to every setConnectionState call
			// below, so any waiters are released according to the state seen on entry.
			int semaphoreState = partyPresentation(callInfo, address);
			// crr.Q takes eventCause before the switch, so it is set for every branch, including
			// case 0 and unknown states.
			crr.Q = eventCause;
			// bindCCNCall runs before any state is applied, so the connection and terminal
			// connection are tied to this call object first.
			bindCCNCall(address, connection, terminalConnection, call);
			// Result of isCallingParty. In the connected branch, true selects the Cdpn hunt fields
			// and the call's destination type for the redirect lookup. False selects the Cgpn
			// fields and destination type 1. The proceeding branch passes it to
			// updateCurrentCallInfo.
			bool isCalledSide = isCallingParty(address, call, callInfo);
			switch (callState)
			{
				// Offering, traced as STATE_OFFERING.
				case 2:
					// The last redirected address is filled from callInfo only when the call has
					// none yet, so a later offering leaves an existing value in place.
					if (crr.getLastRedirectedAddress() == null)
						updateLastRedirectedAddress(callInfo);
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange:Handling STATE_OFFERING for " + address.toPrintString());
					// If the connection already holds state 50 for this same call ID, the offering
					// is ignored and no events are raised. A state-50 connection for a different
					// call ID still goes on.
					if (connection.getState() == 50 && connection.C().getCallID().equals(call.getCallID()))
						break;
					// Connection state 49 is set before the optional original-party lookup and
					// address event 81.
					setConnectionState(call, address, semaphoreState, 49, cause, reasonCode, connection, callReason);
					// For callReason 6, the original party is looked up with the called-party
					// partition and flag 0. The returned address is discarded.
					if (callReason == 6) {
						string originalParty = callInfo.getOriginalParty();
						string originalPartition = callInfo.getCalledPartyPartition();
						partyAddress(originalParty, originalPartition, 0);
					}
					contains(call, address, 81, cause, reasonCode, extraCause, connection, callReason);
					// Terminal state 69 and code 103 are raised only when a terminal connection
					// was found for this device and address.
					if (terminalConnection != null) {
						setTerminalConnectionState(address, call, 69, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 103, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					// Call-level event for the offering. Destination type 3 gives 15. Otherwise, 9
					// is raised when I() on the calling address is false or the destination type
					// is 2. When neither holds, no call-level event is raised, and none is raised
					// when the calling address is null.
					if (callingAddress != null) {
						if (call.getDestinationType() == 3)
							addConnection(null, 1, call, 15, cause, reasonCode, extraCause, callReason);
						else if (!callingAddress.I() || call.getDestinationType() == 2)
							addConnection(null, 1, call, 9, cause, reasonCode, extraCause, callReason);
					}
					// crr.cqt gets its own event 1 when callReason is 3 or reasonCode is 200,
					// provided cqt is set and I() on it is false.
					if ((callReason == 3 || reasonCode == 200) && crr.cqt != null && !((AddressImpl) crr.cqt).I())
						addConnection((AddressImpl) crr.cqt, 1, call, 1, cause, reasonCode, extraCause, callReason);
					break;
				// Accepted uses connection state 50 and address event 83, and then the same
				// terminal choice as connected, except that the local case uses 65 and 97.
				case 3:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange:Handling STATE_ACCEPTED for " + address.toPrintString());
					setConnectionState(call, address, semaphoreState, 50, cause, reasonCode, connection, callReason);
					contains(call, address, 83, cause, reasonCode, extraCause, connection, callReason);
					// Terminal choice shared by several branches. When the call is remotely in use
					// or not presentable, terminal state 66 is set. The code is then 101 if
					// privacy is on, select status is 2, or the call is not presentable, and 100
					// otherwise.
					if (call.isRemoteInUse() || !callInfo.getCallPresentable()) {
						setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
						if (call.isPrivacyOn() || call.getCallSelectStatus() == 2 || !callInfo.getCallPresentable())
							ctiDebugTrace(address, call, 101, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
						else
							ctiDebugTrace(address, call, 100, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					} else {
						setTerminalConnectionState(address, call, 65, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 97, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					// Call-level event. Destination type 3 raises 15. When both csg and csh are
					// set, setConferencePartyStates is called instead. Anything else raises 6.
					if (call.getDestinationType() == 3)
						addConnection(null, 1, call, 15, cause, reasonCode, extraCause, callReason);
					else if (csg != null && csh != null)
						setConferencePartyStates(call, cause, reasonCode, extraCause, callReason);
					else
						addConnection(null, 1, call, 6, cause, reasonCode, extraCause, callReason);
					break;
				// This state has no trace line. It applies 51, 88, 66 and 100 with no
				// presentability check and raises no call-level event.
				case 16:
					setConnectionState(call, address, semaphoreState, 51, cause, reasonCode, connection, callReason);
					contains(call, address, 88, cause, reasonCode, extraCause, connection, callReason);
					setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
					ctiDebugTrace(address, call, 100, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					break;
				// Connected. Besides the usual connection and terminal events, it refreshes party
				// info, may add a hunt-member connection and a redirect connection, and then
				// raises the call-level event.
				case 8:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange:Handling CONNECTED for " + address.toPrintString());
					setConnectionState(call, address, semaphoreState, 51, cause, reasonCode, connection, callReason);
					contains(call, address, 88, cause, reasonCode, extraCause, connection, callReason);
					if (call.isRemoteInUse() || !callInfo.getCallPresentable()) {
						setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
						if (call.isPrivacyOn() || call.getCallSelectStatus() == 2 || !callInfo.getCallPresentable())
							ctiDebugTrace(address, call, 101, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
						else
							ctiDebugTrace(address, call, 100, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					} else {
						setTerminalConnectionState(address, call, 67, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 98, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					// Party info is refreshed only when the call is not remotely in use.
					// Calling-party data is used when this address's name equals the calling party
					// and getCallPtyInfoChg accepts the two partitions. Otherwise called-party
					// data is used.
					if (!call.isRemoteInUse()) {
						CalranexUrlInfoImpl urlInfo = null;
						string callingParty = callInfo.getCallingParty();
						ICCNCallInfo ccnCallInfo = callInfo.getCCNCallInfo();
						CalranexPartyInfoImpl partyInfo;
						if (address.getName().Equals(callingParty) && getCallPtyInfoChg(address.getPartition(), ccnCallInfo.getCallingPartyDnInfo().getPartition())) {
							// The URL info stays null unless the DN info carries an unmodified SIP
							// URL. When it does, its host, user, port, transport type and URL type
							// are copied.
							if (ccnCallInfo != null && ccnCallInfo.getCallingPartyDnInfo() != null && ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null) {
								urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host,
									ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port,
									ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
							}
							// This party info uses the incoming address and callInfo's
							// calling-party fields. The hunt and redirect blocks below use crr's
							// current calling or called values instead.
							partyInfo = new CalranexPartyInfoImpl(urlInfo, address, callInfo.getCallingPartyName(), callInfo.getCurrentCallingPartyUnicodeDisplayName(), callInfo.getCurrentCallingPartyUnicodeDisplayNamelocale(), callInfo.getCallingPartyPi(), callInfo.getCallingPartyNamePi(), ccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCallingPartyDnInfo().getNumberType());
						} else {
							if (ccnCallInfo != null && ccnCallInfo.getCalledPartyDnInfo() != null && ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null) {
								urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host,
									ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port,
									ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
							}
							partyInfo = new CalranexPartyInfoImpl(urlInfo, address, callInfo.getCalledPartyName(), callInfo.getCurrentCalledPartyUnicodeDisplayName(),
								callInfo.getCurrentCalledPartyUnicodeDisplayNamelocale(), callInfo.getCalledPartyPi(), callInfo.getCalledPartyNamePi(),
								ccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCalledPartyDnInfo().getNumberType());
						}
						// Stored on this address's connection against the call ID.
						connection.updatePartyInfo(partyInfo, call.getCallID());
					}
					// The called-party values are captured once for the redirect check below. The
					// presentation flags become 1 or 0 here and are turned back into booleans when
					// passed to connectionFor.
					string calledParty = callInfo.getCalledParty();
					string calledPartyName = callInfo.getCalledPartyName();
					int calledPi = callInfo.getCalledPartyPi() ? 1 : 0;
					int calledNamePi = callInfo.getCalledPartyNamePi() ? 1 : 0;
					string calledPartition = callInfo.getCalledPartyPartition();
					string huntMemberDn;
					string huntMemberPartition;
					int patternUsage;
					int huntPi;
					int huntNamePi;
					string huntName;
					if (isCalledSide) {
						huntMemberDn = callInfo.getCCNCallInfo().getCdpnHuntMemberDN();
						huntMemberPartition = callInfo.getCCNCallInfo().getCdpnHuntMemberPartition();
						patternUsage = callInfo.getCCNCallInfo().getCdpnPatternUsage();
						huntName = callInfo.getCalledPartyName();
						huntPi = callInfo.getCalledPartyPi() ? 1 : 0;
						huntNamePi = callInfo.getCalledPartyNamePi() ? 1 : 0;
					}
					else {
						huntMemberDn = callInfo.getCCNCallInfo().getCgpnHuntMemberDN();
						huntMemberPartition = callInfo.getCCNCallInfo().getCgpnHuntMemberPartition();
						patternUsage = callInfo.getCCNCallInfo().getCgpnPatternUsage();
						huntName = callInfo.getCallingPartyName();
						huntPi = callInfo.getCallingPartyPi() ? 1 : 0;
						huntNamePi = callInfo.getCallingPartyNamePi() ? 1 : 0;
					}
					// Hunt handling needs pattern usage 4 and the hunt-list property enabled. A
					// member connection is created only when the member address resolves, I() on
					// it is false, and neither unobservedConnection nor crr.C returns a connection
					// for it, so a repeated event adds no second connection.
					if (patternUsage == 4 && crq.getJTAPIProperties().getHuntListEnabled()) {
						AddressImpl huntAddress = partyAddress(huntMemberDn, huntMemberPartition, 1);
						if (huntAddress != null && !huntAddress.I()) {
							ConnectionImpl existingConnection = unobservedConnection(huntAddress);
							javax.telephony.Connection callConnection = crr.C(huntAddress);
							if (existingConnection == null && callConnection == null) {
								ICCNCallInfo ccnCallInfo = callInfo.getCCNCallInfo();
								CalranexUrlInfoImpl urlInfo = null;
								string callingParty = callInfo.getCallingParty();
								CalranexPartyInfoImpl partyInfo;
								if (address.getName().Equals(callingParty) && getCallPtyInfoChg(address.getPartition(), ccnCallInfo.getCallingPartyDnInfo().getPartition())) {
									if (ccnCallInfo != null && ccnCallInfo.getCallingPartyDnInfo() != null && ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCallingAddress(), crr.getCurrentCallingPartyDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayNamelocale(), crr.getCurrentCallingAddressPI(), crr.getCurrentCallingDisplayNamePI(), ccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCallingPartyDnInfo().getNumberType());
								} else {
									if (ccnCallInfo != null && ccnCallInfo.getCalledPartyDnInfo() != null && ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCalledAddress(), crr.getCurrentCalledPartyDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayNamelocale(), crr.getCurrentCalledAddressPI(), crr.getCurrentCalledDisplayNamePI(), ccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCalledPartyDnInfo().getNumberType());
								}
								// The member connection is created with flag 0 and reason 99. It
								// is then linked both ways to the call's hunt connection: the hunt
								// connection records it through I(), and it stores the hunt
								// connection. Each link is skipped when its side is null.
								ConnectionImpl agentConnection = connectionFor(call, huntAddress, huntName, cause, reasonCode, 0, 99, false, huntPi != 0, huntNamePi != 0, partyInfo, null);

								CalranexHuntConnectionImpl huntConnection = (CalranexHuntConnectionImpl) findHuntConnection(call);
								if (huntConnection != null)
									huntConnection.I(agentConnection);
								if (agentConnection != null)
									agentConnection.setCalranexHuntConnection(huntConnection);
								// Call-level event 8 for the hunt address, raised after both links
								// are in place.
								addConnection(huntAddress, 1, call, 8, cause, reasonCode, extraCause, callReason);
							}
						}
					}
					// crr's current called address, compared below with the reported called party
					// to detect a redirect.
					AddressImpl currentCalled = (AddressImpl) crr.getCurrentCalledAddress();
					AddressImpl redirectAddress = null;
					// The redirect handling below runs only when the called party is non-empty,
					// the three state checks are false, and the current called address exists. Its
					// name and partition are then compared against the reported called party; a
					// difference in either means the call was redirected.
					if (calledParty != null && calledParty.Length > 0 && !isMultiParty() && !isTransferring() && !isMerging() && currentCalled != null && (!calledParty.Equals(currentCalled.getName()) || !getCallPtyInfoChg(calledPartition, currentCalled.getPartition()))) {
						// Example: the reported called party is 2000 while crr's current called
						// address is 1000 in the same partition. The names differ, so 2000 is
						// resolved, and if no connection exists for it, it gets one with reason 99
						// under the reported called-party name.
						if (isCalledSide)
							redirectAddress = partyAddress(calledParty, calledPartition, call.getDestinationType(), calledPartyName);
						else
							redirectAddress = partyAddress(calledParty, calledPartition, 1, calledPartyName);
						// The redirect target gets a connection when I() on it is false, or for
						// destination types 2 and 3 whatever I() returns.
						if (redirectAddress != null && (!redirectAddress.I() || call.getDestinationType() == 2 || call.getDestinationType() == 3)) {
							ConnectionImpl existingConnection = unobservedConnection(redirectAddress);
							javax.telephony.Connection callConnection = crr.C(redirectAddress);
							if (existingConnection == null && callConnection == null) {
								ICCNCallInfo ccnCallInfo = callInfo.getCCNCallInfo();
								CalranexUrlInfoImpl urlInfo = null;
								string callingParty = callInfo.getCallingParty();
								CalranexPartyInfoImpl partyInfo;
								if (address.getName().Equals(callingParty) && getCallPtyInfoChg(address.getPartition(), ccnCallInfo.getCallingPartyDnInfo().getPartition())) {
									if (ccnCallInfo != null && ccnCallInfo.getCallingPartyDnInfo() != null && ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCallingAddress(), crr.getCurrentCallingPartyDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayNamelocale(), crr.getCurrentCallingAddressPI(), crr.getCurrentCallingDisplayNamePI(), ccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCallingPartyDnInfo().getNumberType());
								} else {
									if (ccnCallInfo != null && ccnCallInfo.getCalledPartyDnInfo() != null && ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCalledAddress(), crr.getCurrentCalledPartyDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayNamelocale(), crr.getCurrentCalledAddressPI(), crr.getCurrentCalledDisplayNamePI(), ccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCalledPartyDnInfo().getNumberType());
								}
								connectionFor(call, redirectAddress, calledPartyName, cause, reasonCode, 0, 99, false, calledPi != 0, calledNamePi != 0, partyInfo, null);
							}
						}
						// The previous called address receives event 1 unless I() on it is true.
						// For callReason 13 the extra cause sent is 210 instead of extraCause.
						if (!currentCalled.I()) {
							addConnection(currentCalled, 1, call, 1, cause, reasonCode, callReason == 13 ? 210 : extraCause, callReason);
						}
					}
					// The final call-level event is skipped when isMerging() is true.
					// Destination type 3 passes the redirect address, which may still be null.
					if (!isMerging()) {
						if (call.getDestinationType() == 3)
							addConnection(redirectAddress, 1, call, 15, cause, reasonCode, extraCause, callReason);
						else if (csg != null && csh != null)
							setConferencePartyStates(call, cause, reasonCode, extraCause, callReason);
						else
							addConnection(null, 1, call, 8, cause, reasonCode, extraCause, callReason);
					}
					break;
				// Idle. It releases this address and decides whether the whole call may be
				// dropped.
				case 1:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange:Handling STATE_IDLE for " + address.toPrintString());
					// canDrop starts at 1 and, at the end, decides whether call-level event 1 is
					// raised for the whole call.
					int canDrop = 1;
					// The whole idle branch is skipped, not even the connection state is set, when
					// csa is false, callReason is 9 and reasonCode is 16 or 31. For example,
					// callReason 9 and reasonCode 31 with csa false make all three tests false, so
					// the case breaks at once.
					if (csa || callReason != 9 || (reasonCode != 16 && reasonCode != 31)) {
						TransferManager transfer = crr.I();
						ConferenceManager conference = crr.Z();
						// The transfer and conference managers are told of the idle only when the
						// call's own state is 1.
						if (transfer != null && call != null && call.getState() == 1) {
							if (crq.jtapiImplDebugTraceEnabled())
								crq.jtapiImplDebugTrace("{" + crr + "} CallManager. calling handleIdleEventForTxCount");
							transfer.handleIdleEventForTxCount(call);
						}
						if (conference != null && call != null && call.getState() == 1) {
							if (crq.jtapiImplDebugTraceEnabled())
								crq.jtapiImplDebugTrace("{" + crr + "} CallManager. calling handleIdleEventForConfCount");
							conference.handleIdleEventForConfCount(call);
						}
						// reasonCode 1 copies cause into extraCause and raises state 53 and event
						// 90. The generic idle state 52 and event 89 are still raised further
						// down, so this address gets both sets.
						if (1 == reasonCode) {
							extraCause = cause;
							setConnectionState(call, address, semaphoreState, 53, cause, reasonCode, connection, callReason);
							contains(call, address, 90, cause, reasonCode, extraCause, connection, callReason);
						}
						else if (200 == reasonCode || callReason == 5 || callReason == 13 || callReason == 3 || callReason == 7 || callReason == 6 || callReason == 21) {
							// When the forwarding destination does not resolve, fwdAddress falls
							// back to sharedAddress for the forwarding partition.
							AddressImpl fwdAddress = partyAddress(fwdDestination, callInfo.getfwdDestinationPartyPartition(), 1);
							if (fwdAddress == null)
								fwdAddress = sharedAddress(callInfo.getfwdDestinationPartyPartition(), 0);
							canDrop = 0;
							AddressImpl otherAddress = null;
							// Scans crr's addresses other than this one. For an address where I()
							// is true, any connection of crr on which I() is false marks the call
							// still connected and ends the scan. Otherwise the entry becomes
							// otherAddress, the last one seen winning, and a null entry sets it
							// back to null.
							AddressImpl[] addresses = crr.A();
							int stillConnected = 0;
							if (addresses != null) {
								int addressCount = addresses.Length;

								for (int index = 0; index < addressCount; index++) {
									if (!global::java.lang.Object.instancehelper_equals(addresses[index], address)) {
										if (addresses[index] != null && addresses[index].I()) {
											javax.telephony.Connection[] connections = addresses[index].getConnections();
											for (int connectionIndex = 0; connectionIndex < connections.Length; connectionIndex++) {
												if (global::java.lang.Object.instancehelper_equals(connections[connectionIndex].getCall(), crr) && !((ConnectionImpl) connections[connectionIndex]).I()) {
													stillConnected = 1;
													break;

												}
											}
											if (stillConnected != 0)
												break;
										} else
											otherAddress = addresses[index];
									}
								}
							}
							// fwdWasPending records whether crr.U held the forwarding address. The
							// address is then removed from U whether or not it was there.
							int fwdWasPending = 0;
							if (crr.U != null) {
								if (crr.U.contains(fwdAddress))
									fwdWasPending = 1;
								crr.U.removeElement(fwdAddress);
							}
							// canDrop returns to 1 when nothing else is connected, otherAddress is
							// set with I() false, and either getIgnoreFwdDestination is true, I()
							// on fwdAddress is false, or the address was pending. Otherwise, if
							// this address is the forwarding destination in a matching partition,
							// crr.cqj is interrupted and canDrop stays 0.
							if (stillConnected == 0 && otherAddress != null && !otherAddress.I() && (crq.getIgnoreFwdDestination() || !fwdAddress.I() || fwdWasPending != 0))
								canDrop = 1;
							else if (address.getName().Equals(fwdDestination) && getCallPtyInfoChg(address.getPartition(), callInfo.getfwdDestinationPartyPartition()) && crr.cqj != null)
								crr.cqj.interrupt();
						} else if (crz != null)
							canDrop = crz.getCanDropExternal(crr, call) ? 1 : 0;
						else if (callReason == 10 && crt.size() > 1)
							canDrop = 0;
						// When csa and cry are both false and isMultiParty is true, this overrides
						// every earlier choice. canDrop is 1 only when crt holds at most one
						// entry, so three entries give 0.
						if (!csa && !cry && isMultiParty()) {
							if (crt.size() <= 1)
								canDrop = 1;
							else
								canDrop = 0;
						}
						ConnectionImpl localConnection = (ConnectionImpl) crr.C(address);
						// A call cleared by the hunt list rewrites cause to 100 and reasonCode and
						// extraCause to 210 for every event raised after this point. It also keeps
						// the call when the routed DN resolves to an address where I() is true.
						if (call.getCallInfo().isCallClearedByHuntList()) {
							cause = 100;
							reasonCode = 210;
							extraCause = 210;
							if (call.getCallInfo().getRoutedDn() != null) {
								AddressImpl routedAddress = partyAddress(call.getCallInfo().getRoutedDn(), call.getCallInfo().getRoutedPartiton(), 1);
								if (routedAddress != null && routedAddress.I())
									canDrop = 0;
							}
						}
						// Call-level event 1 needs canDrop set and a connection in crr for this
						// address on which D() is true.
						if (canDrop != 0 && localConnection != null && localConnection.D())
							addConnection(null, 1, call, 1, cause, reasonCode, extraCause, callReason);
						// Terminal state 68 and code 102 are raised only when a terminal
						// connection exists for this device and address.
						if (terminalConnection != null) {
							setTerminalConnectionState(address, call, 68, cause, reasonCode, connection, terminalConnection, callReason);
							ctiDebugTrace(address, call, 102, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
						}
						// If the local connection has no terminal connections and belongs to a
						// hunt connection with exactly one agent connection, the hunt address also
						// receives event 1. This is skipped when the hunt list itself cleared the
						// call.
						if (localConnection != null && localConnection.getTerminalConnections() == null) {
							CalranexHuntConnection huntConnection = localConnection.getCalranexHuntConnection();
							if (huntConnection != null) {
								CalranexConnection[] agentConnections = huntConnection.getAgentConnections();
								if (agentConnections != null && agentConnections.Length == 1 && !call.getCallInfo().isCallClearedByHuntList())
									addConnection((AddressImpl) huntConnection.getAddress(), 1, call, 1, cause, reasonCode, extraCause, callReason);
							}
						}
						setConnectionState(call, address, semaphoreState, 52, cause, reasonCode, connection, callReason);
						contains(call, address, 89, cause, reasonCode, extraCause, connection, callReason);
						// setRemovingOrEndingMetaCode() is called last, after all idle events have been raised
						// for this address.
						setRemovingOrEndingMetaCode();
					}
					break;
				// Dial tone uses connection state 51 with address event 84 and the shared terminal
				// choice. The local case uses 67 and 98, and no call-level event follows.
				case 4:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange:Handling STATE_DIALTONE for " + address.toPrintString());
					setConnectionState(call, address, semaphoreState, 51, cause, reasonCode, connection, callReason);
					contains(call, address, 84, cause, reasonCode, extraCause, connection, callReason);
					if (call.isRemoteInUse() || !callInfo.getCallPresentable()) {
						setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
						if (call.isPrivacyOn() || call.getCallSelectStatus() == 2 || !callInfo.getCallPresentable())
							ctiDebugTrace(address, call, 101, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
						else
							ctiDebugTrace(address, call, 100, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					} else {
						setTerminalConnectionState(address, call, 67, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 98, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					break;
				// Dialing raises only address event 85 and the terminal events; it sets no
				// connection state and raises no call-level event.
				case 5:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange:Handling STATE_DIALING for " + address.toPrintString());
					contains(call, address, 85, cause, reasonCode, extraCause, connection, callReason);
					if (call.isRemoteInUse() || !callInfo.getCallPresentable()) {
						setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
						if (call.isPrivacyOn() || call.getCallSelectStatus() == 2 || !callInfo.getCallPresentable())
							ctiDebugTrace(address, call, 101, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
						else
							ctiDebugTrace(address, call, 100, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					} else {
						setTerminalConnectionState(address, call, 67, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 98, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					break;
				case 9:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange:Handling STATE_PROCEEDING for " + address.toPrintString());
					// updateCurrentCallInfo receives the calling and called partitions twice, once
					// in each pair of partition arguments. A Java exception from it is traced and
					// the branch continues. An exception that does not map to java.lang.Exception
					// is rethrown unchanged.
					try {
						updateCurrentCallInfo(callInfo, callInfo.getCallingParty(), callInfo.getCallingPartyName(), callInfo.getCalledParty(), callInfo.getCalledPartyName(),
						callInfo.getModifiedCallingParty(), callInfo.getModifiedCalledParty(), address, call.getDestinationType(), callInfo.getCallingPartyPartition(),
						callInfo.getCalledPartyPartition(), callInfo.getCallingPartyPartition(), callInfo.getCalledPartyPartition(),
						callInfo.getGlobalizedCallingParty(), isCalledSide);
					} catch (Exception exception) {
						global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
						if (mapped == null)
							throw;
						crq.jtapiDebugTrace("CallManager.processCallStateChanged: handling STATE_PROCEEDING: Exception caught" + mapped);
					}
					// The called address is resolved from callInfo only when the call has none.
					// The later resolveCalledAddress calls are guarded by the same null test on
					// this local.
					if (calledAddress == null)
						calledAddress = resolveCalledAddress(callInfo.getCalledParty(), call.getDestinationType(), callInfo.getCalledPartyPartition(), callInfo);
					setConnectionState(call, address, semaphoreState, 51, cause, reasonCode, connection, callReason);
					contains(call, address, 88, cause, reasonCode, extraCause, connection, callReason);
					if (call.isRemoteInUse() || !callInfo.getCallPresentable()) {
						setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
						if (call.isPrivacyOn() || call.getCallSelectStatus() == 2 || !callInfo.getCallPresentable())
							ctiDebugTrace(address, call, 101, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
						else
							ctiDebugTrace(address, call, 100, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					} else {
						setTerminalConnectionState(address, call, 67, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 98, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					// Connections for the dialed party are added while csb is null, as for ringback
					// and progressing; a hunt pattern (usage 4) resolves the dialed address by name
					// and partition only.
					if (csb == null) {
						string dialedParty = callInfo.getCalledParty();
						string dialedName = callInfo.getCalledPartyName();
						if (calledAddress == null)
							calledAddress = resolveCalledAddress(dialedParty, call.getDestinationType(), callInfo.getCalledPartyPartition(), callInfo);
						// isIntraProvider becomes 1 only for a non-hunt dialed party whose
						// intra-provider lookup is non-null and reports I() true. Such a party
						// gets no new connection.
						int isIntraProvider = 0;
						string dialedPartition = callInfo.getCalledPartyPartition();
						AddressImpl dialedAddress;
						if (dialedParty != null && dialedParty.Length > 0) {
							if (callInfo.getCCNCallInfo().getCdpnPatternUsage() == 4)
								dialedAddress = huntListAddress(dialedParty, dialedPartition);
							else {
								dialedAddress = partyAddress(dialedParty, dialedPartition, call.getDestinationType(), callInfo.getCalledPartyName());
								IntraProviderAddress intraAddress = crq.I(dialedParty, dialedPartition);
								isIntraProvider = intraAddress == null || !intraAddress.I() ? 0 : 1;
							}
						} else {
							// An empty called party falls back to sharedAddress for the partition.
							// resolveCalledAddress then runs on its name and partition, but its
							// result is not stored.
							dialedAddress = sharedAddress(dialedPartition, call.getDestinationType());
							if (calledAddress == null)
								resolveCalledAddress(dialedAddress.getName(), call.getDestinationType(), dialedAddress.getPartition(), callInfo);
						}
						bool dialedPi = callInfo.getCalledPartyPi();
						bool dialedNamePi = callInfo.getCalledPartyNamePi();
						if (dialedAddress != null && !dialedAddress.I() && isIntraProvider == 0) {
							ConnectionImpl existingConnection = unobservedConnection(dialedAddress);
							if (existingConnection == null) {
								// When crr already has exactly two connections and cru is not
								// empty, the address of the connection from
								// anyUnobservedConnection is passed to crr.C with two true flags
								// before the new party is added. Call-level event 1 follows unless
								// the lower-cased dialed name contains "barge " or "conference".
								if (crr.getConnections().Length == 2 && !cru.isEmpty()) {
									ConnectionImpl partyConnection = anyUnobservedConnection();
									if (partyConnection != null)
										crr.C(partyConnection.getAddress(), true, true);
									if (dialedName.ToLower().IndexOf("barge ", StringComparison.Ordinal) == -1 && dialedName.ToLower().IndexOf("conference", StringComparison.Ordinal) == -1)
										addConnection(null, 1, call, 1, cause, reasonCode, extraCause, callReason);
								}
								ICCNCallInfo ccnCallInfo = callInfo.getCCNCallInfo();
								CalranexUrlInfoImpl urlInfo = null;
								string callingParty = callInfo.getCallingParty();
								CalranexPartyInfoImpl partyInfo;
								if (address.getName().Equals(callingParty) && getCallPtyInfoChg(address.getPartition(), ccnCallInfo.getCallingPartyDnInfo().getPartition())) {
									if (ccnCallInfo != null && ccnCallInfo.getCallingPartyDnInfo() != null && ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCallingAddress(), crr.getCurrentCallingPartyDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayNamelocale(), crr.getCurrentCallingAddressPI(), crr.getCurrentCallingDisplayNamePI(), ccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCallingPartyDnInfo().getNumberType());
								} else {
									if (ccnCallInfo != null && ccnCallInfo.getCalledPartyDnInfo() != null && ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCalledAddress(), crr.getCurrentCalledPartyDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayNamelocale(), crr.getCurrentCalledAddressPI(), crr.getCurrentCalledDisplayNamePI(), ccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCalledPartyDnInfo().getNumberType());
								}
								// The dialed connection is created with reason 6 when callReason
								// is 6, and with 99 for any other reason.
								connectionFor(call, dialedAddress, dialedName, cause, reasonCode, 0, callReason != 6 ? 99 : callReason, false, dialedPi, dialedNamePi, partyInfo, null);
							}
						}
						// Call-level event 2 is raised whenever csb is null, whether or not a
						// connection was created.
						addConnection(null, 1, call, 2, cause, reasonCode, extraCause, callReason);
					}
					// When the calling and called addresses share a name and getCallPtyInfoChg
					// accepts their partitions, crr.cqi is set if present. Ringback and
					// progressing end with the same check.
					if (crr.getCallingAddress() != null && crr.getCalledAddress() != null && crr.getCallingAddress().getName().Equals(crr.getCalledAddress().getName())) {
						string calledAddressPartition = ((CalranexAddress) crr.getCalledAddress()).getPartition();
						string callingAddressPartition = ((CalranexAddress) crr.getCallingAddress()).getPartition();
						if (getCallPtyInfoChg(calledAddressPartition, callingAddressPartition) && crr.cqi != null)
							crr.cqi.set();
					}
					break;
				case 10:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange:Handling STATE_ONHOLD for " + address.toPrintString());
					// On hold, the call-level event is raised before the address and terminal
					// events, unlike the other connected-type states. deliverEvents() runs last.
					if (call.getDestinationType() == 3)
						addConnection(null, 1, call, 15, cause, reasonCode, extraCause, callReason);
					else if (csg != null && csh != null)
						setConferencePartyStates(call, cause, reasonCode, extraCause, callReason);
					else
						addConnection(null, 1, call, 8, cause, reasonCode, extraCause, callReason);
					setConnectionState(call, address, semaphoreState, 51, cause, reasonCode, connection, callReason);
					contains(call, address, 88, cause, reasonCode, extraCause, connection, callReason);
					// Unlike the connected branch, hold does not test isRemoteInUse, and its local
					// case uses code 99 instead of 98.
					if (call.isPrivacyOn() || call.getCallSelectStatus() == 2 || !callInfo.getCallPresentable()) {
						setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 101, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					} else {
						setTerminalConnectionState(address, call, 67, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 99, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					deliverEvents();
					break;
				// Ringback, traced with the decoded cause.
				case 6:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange: Handling STATE_RINGBACK for " + address.toPrintString() + " Cause: " + JTAPIDecoder.getCallCtlCause(cause));
					setConnectionState(call, address, semaphoreState, 51, cause, reasonCode, connection, callReason);
					contains(call, address, 88, cause, reasonCode, extraCause, connection, callReason);
					if (call.isRemoteInUse() || !callInfo.getCallPresentable()) {
						setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
						if (call.isPrivacyOn() || call.getCallSelectStatus() == 2 || !callInfo.getCallPresentable())
							ctiDebugTrace(address, call, 101, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
						else
							ctiDebugTrace(address, call, 100, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					} else {
						setTerminalConnectionState(address, call, 67, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 98, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					// isCalledEnd becomes 1 when this address is the called party. In that case
					// the remote party is the caller, and call-level event 8 is raised instead of
					// 3.
					int isCalledEnd = 0;
					if (csb == null) {
						string ringParty = callInfo.getCalledParty();
						string ringName = callInfo.getCalledPartyName();
						string ringCaller = callInfo.getCallingParty();
						string ringPartition = callInfo.getCalledPartyPartition();
						string callerPartition = callInfo.getCallingPartyPartition();
						if (calledAddress == null)
							calledAddress = resolveCalledAddress(ringParty, call.getDestinationType(), ringPartition, callInfo);
						// Presentation flags default to 1. The pattern-usage-3 path keeps these
						// defaults and passes the party number as the name.
						int ringPi = 1;
						int ringNamePi = 1;
						AddressImpl ringAddress;
						if (ringParty != null && ringParty.Length > 0) {
							// This test reads pattern usage from call.getCallInfo(), while the
							// usage-3 test below reads it from callInfo's CCN info.
							if (call.getCallInfo().getCdpnPatternUsage() != 4) {
								if (address.getName().Equals(ringParty) && getCallPtyInfoChg(address.getPartition(), ringPartition)) {
									isCalledEnd = 1;
									ringAddress = partyAddress(ringCaller, callerPartition, call.getDestinationType(), callInfo.getCallingPartyName());

									ringPi = callInfo.getCallingPartyPi() ? 1 : 0;
									ringNamePi = callInfo.getCallingPartyNamePi() ? 1 : 0;
								} else if (callInfo.getCCNCallInfo().getCdpnPatternUsage() == 3)
									ringAddress = partyAddress(ringParty, ringPartition, 1, ringParty);
								else {
									ringAddress = partyAddress(ringParty, ringPartition, call.getDestinationType(), callInfo.getCalledPartyName());
									ringPi = callInfo.getCalledPartyPi() ? 1 : 0;
									ringNamePi = callInfo.getCalledPartyNamePi() ? 1 : 0;
								}
							} else if (address.getName().Equals(ringParty) && getCallPtyInfoChg(address.getPartition(), ringPartition)) {
								isCalledEnd = 1;
								ringAddress = huntListAddress(ringCaller, callerPartition);
								ringPi = callInfo.getCallingPartyPi() ? 1 : 0;
								ringNamePi = callInfo.getCallingPartyNamePi() ? 1 : 0;
							} else {
								ringAddress = huntListAddress(ringParty, ringPartition);
								ringPi = callInfo.getCalledPartyPi() ? 1 : 0;
								ringNamePi = callInfo.getCalledPartyNamePi() ? 1 : 0;
							}
						} else {
							// Without a called party, sharedAddress is called with the destination
							// type only, unlike the proceeding branch, which also passes the
							// partition.
							ringAddress = sharedAddress(call.getDestinationType());
							if (calledAddress == null)
								resolveCalledAddress(ringAddress.getName(), call.getDestinationType(), ringAddress.getPartition(), callInfo);
						}
						if (ringAddress != null && !ringAddress.I()) {
							ConnectionImpl ringConnection = unobservedConnection(ringAddress);
							if (ringConnection == null) {
								ConnectionImpl partyConnection;
								if (crr.getConnections().Length == 2 && !cru.isEmpty()) {
									partyConnection = anyUnobservedConnection();
									// Unlike proceeding and progressing, here the stale party
									// connection is removed only when the ring name has no barge
									// or conference text. The caller still has anyUnobservedConnection() run
									// first.
									if (ringName.ToLower().IndexOf("barge ", StringComparison.Ordinal) == -1 && ringName.ToLower().IndexOf("conference", StringComparison.Ordinal) == -1) {
										if (partyConnection != null)
											crr.C(partyConnection.getAddress(), true, true);
										addConnection(null, 1, call, 1, cause, reasonCode, extraCause, callReason);
									}
								}
								ICCNCallInfo ccnCallInfo = callInfo.getCCNCallInfo();
								CalranexUrlInfoImpl urlInfo = null;
								CalranexPartyInfoImpl partyInfo;
								if (address.getName().Equals(ringCaller) && getCallPtyInfoChg(address.getPartition(), ccnCallInfo.getCallingPartyDnInfo().getPartition())) {
									if (ccnCallInfo != null && ccnCallInfo.getCallingPartyDnInfo() != null && ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCallingAddress(), crr.getCurrentCallingPartyDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayNamelocale(), crr.getCurrentCallingAddressPI(), crr.getCurrentCallingDisplayNamePI(), ccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCallingPartyDnInfo().getNumberType());
								} else {
									if (ccnCallInfo != null && ccnCallInfo.getCalledPartyDnInfo() != null && ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCalledAddress(), crr.getCurrentCalledPartyDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayNamelocale(), crr.getCurrentCalledAddressPI(), crr.getCurrentCalledDisplayNamePI(), ccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCalledPartyDnInfo().getNumberType());
								}
								// The ring connection keeps callReason unchanged. If it was
								// created and crr.cqi is set, cqi is interrupted with the cause.
								ringConnection = connectionFor(call, ringAddress, ringName, cause, reasonCode, 0, callReason, false, ringPi != 0, ringNamePi != 0, partyInfo, null);
								if (crr.cqi != null && ringConnection != null)
									crr.cqi.interrupt(cause);
							}
							// The call-level event is raised whenever I() on the ring address is
							// false, even when a connection for it already existed.
							if (isCalledEnd != 0)
								addConnection(null, 1, call, 8, cause, reasonCode, extraCause, callReason);
							else
								addConnection(null, 1, call, 3, cause, reasonCode, extraCause, callReason);
						}
					}
					// Same cqi signal as in the proceeding branch, applied after ringback.
					if (crr.getCallingAddress().getName().Equals(crr.getCalledAddress().getName())) {
						string calledAddressPartition = ((CalranexAddress) crr.getCalledAddress()).getPartition();
						string callingAddressPartition = ((CalranexAddress) crr.getCallingAddress()).getPartition();
						if (getCallPtyInfoChg(calledAddressPartition, callingAddressPartition) && crr.cqi != null)
							crr.cqi.set();
					}
					break;
				// Disconnected, traced with the decoded cause.
				case 14:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange: Handling STATE_DISCONNECTED for " + address.toPrintString() + " Cause: " + JTAPIDecoder.getCallCtlCause(cause));
					// Disconnected exits without events when the connection's call-control state
					// is already 88 and callReason is 2.
					if (connection.getCallControlState() == 88 && callReason == 2)
						break;
					// reasonCode 16 or 0 skips connection state 53 and address event 90.
					// Call-level event 1 is still raised for every disconnect that reaches this
					// point.
					if (reasonCode != 16 && reasonCode != 0) {
						setConnectionState(call, address, semaphoreState, 53, cause, reasonCode, connection, callReason);
						contains(call, address, 90, cause, reasonCode, extraCause, connection, callReason);
					}
					addConnection(null, 1, call, 1, cause, reasonCode, extraCause, callReason);
					break;
				// Progressing tests only isRemoteInUse, not presentability, when choosing terminal
				// codes.
				case 17:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange: Handling STATE_PROGRESSING for " + address.toPrintString() + " Cause: " + JTAPIDecoder.getCallCtlCause(cause));
					setConnectionState(call, address, semaphoreState, 51, cause, reasonCode, connection, callReason);
					contains(call, address, 88, cause, reasonCode, extraCause, connection, callReason);
					if (call.isRemoteInUse()) {
						setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
						if (call.isPrivacyOn() || call.getCallSelectStatus() == 2)
							ctiDebugTrace(address, call, 101, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
						else
							ctiDebugTrace(address, call, 100, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					} else {
						setTerminalConnectionState(address, call, 67, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 98, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					if (csb == null) {
						string progressParty = callInfo.getCalledParty();
						string progressName = callInfo.getCalledPartyName();
						AddressImpl progressAddress;
						if (progressParty != null && progressParty.Length > 0)
							progressAddress = partyAddress(progressParty, callInfo.getCalledPartyPartition(), call.getDestinationType(), progressName);
						else
							progressAddress = sharedAddress(call.getDestinationType());
						int progressPi = callInfo.getCalledPartyPi() ? 1 : 0;
						int progressNamePi = callInfo.getCalledPartyNamePi() ? 1 : 0;
						if (progressAddress != null && !progressAddress.I()) {
							ConnectionImpl existingConnection = unobservedConnection(progressAddress);
							if (existingConnection == null) {
								// Unlike proceeding and ringback, event 1 here follows the crr.C
								// call with no barge or conference name check.
								if (crr.getConnections().Length == 2 && !cru.isEmpty()) {
									ConnectionImpl partyConnection = anyUnobservedConnection();
									if (partyConnection != null)
										crr.C(partyConnection.getAddress(), true, true);
									addConnection(null, 1, call, 1, cause, reasonCode, extraCause, callReason);
								}
								ICCNCallInfo ccnCallInfo = callInfo.getCCNCallInfo();
								CalranexUrlInfoImpl urlInfo = null;
								string callingParty = callInfo.getCallingParty();
								CalranexPartyInfoImpl partyInfo;
								if (address.getName().Equals(callingParty) && getCallPtyInfoChg(address.getPartition(), ccnCallInfo.getCallingPartyDnInfo().getPartition())) {
									if (ccnCallInfo != null && ccnCallInfo.getCallingPartyDnInfo() != null && ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCallingAddress(), crr.getCurrentCallingPartyDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayNamelocale(), crr.getCurrentCallingAddressPI(), crr.getCurrentCallingDisplayNamePI(), ccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCallingPartyDnInfo().getNumberType());
								} else {
									if (ccnCallInfo != null && ccnCallInfo.getCalledPartyDnInfo() != null && ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null) {
										urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port,
											ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
									}
									partyInfo = new CalranexPartyInfoImpl(urlInfo, crr.getCurrentCalledAddress(), crr.getCurrentCalledPartyDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayNamelocale(), crr.getCurrentCalledAddressPI(), crr.getCurrentCalledDisplayNamePI(), ccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCalledPartyDnInfo().getNumberType());
								}
								connectionFor(call, progressAddress, progressName, cause, reasonCode, 0, callReason, false, progressPi != 0, progressNamePi != 0, partyInfo, null);
							}
						}
					}
					// Call-level event 17 is raised whenever this branch runs, even with csb set.
					addConnection(null, 1, call, 17, cause, reasonCode, extraCause, callReason);
					if (crr.getCallingAddress().getName().Equals(crr.getCalledAddress().getName())) {
						string calledAddressPartition = ((CalranexAddress) crr.getCalledAddress()).getPartition();
						string callingAddressPartition = ((CalranexAddress) crr.getCallingAddress()).getPartition();
						if (getCallPtyInfoChg(calledAddressPartition, callingAddressPartition) && crr.cqi != null)
							crr.cqi.set();
					}
					break;
				// This state applies 54, 91, 69 and 103 with no trace line and no call-level
				// event.
				case 15:
					setConnectionState(call, address, semaphoreState, 54, cause, reasonCode, connection, callReason);
					contains(call, address, 91, cause, reasonCode, extraCause, connection, callReason);
					setTerminalConnectionState(address, call, 69, cause, reasonCode, connection, terminalConnection, callReason);
					ctiDebugTrace(address, call, 103, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					break;
				case 18:
					if (crq.jtapiImplDebugTraceEnabled())
						crq.jtapiImplDebugTrace("{" + crr + "} CallManager.processCallStateChange:Handling CALLSTATE.WHISPER for " + address.toPrintString());
					setConnectionState(call, address, semaphoreState, 51, cause, reasonCode, connection, callReason);
					contains(call, address, 88, cause, reasonCode, extraCause, connection, callReason);
					// Terminal codes depend on bit 2 of the CTI call type. For example, type 6 has
					// it set and gets 66 and 100, while type 4 does not and gets 67 and 98.
					// Call-level event 8 follows either way.
					if (2 == (call.getCtiCallType() & 2)) {
						setTerminalConnectionState(address, call, 66, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 100, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					} else {
						setTerminalConnectionState(address, call, 67, cause, reasonCode, connection, terminalConnection, callReason);
						ctiDebugTrace(address, call, 98, cause, reasonCode, extraCause, connection, terminalConnection, callReason);
					}
					addConnection(null, 1, call, 8, cause, reasonCode, extraCause, callReason);
					break;
				// State 0 is accepted and raises nothing.
				case 0:
					break;
			}
		}
    }
}
