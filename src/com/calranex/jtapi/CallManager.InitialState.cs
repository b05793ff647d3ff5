/*
 * Builds the initial connection model for one address on a call from the call info and participant
 * list that the CTI client delivers. First it refreshes the party and multimedia data held in crr.
 * It then resolves the calling address and builds the party info for the local address. If an
 * unobserved connection already exists for the address, that connection is reused and nothing else
 * runs. Otherwise it creates the local connection and works out the remote party: either one
 * address (oldActAddr) or, for conferences, the instance arrays csg and csh plus a compacted
 * participant list. A switch on initialState then emits state changes and decides whether remote
 * connections are created, and the tail of the method creates them and links any hunt-list
 * connections.
 */
using System.Runtime.CompilerServices;
using com.calranex.cti.client;
using com.calranex.jtapi.extensions;

namespace com.calranex.jtapi
{
	public sealed partial class CallManager : java.lang.Object
	{
		/// <summary>
		/// initialState picks the switch branch and isConference selects conference state 110. A
		/// participant list with two or more entries is handled as multi-party, and the three
		/// bridge strings are used only when isConference is true. The reason code comes from
		/// callInfo and drives the cause mapping, while eventReason is passed through to the state
		/// and event calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void initializeCallState(com.calranex.cti.client.ICCNCall ccnCall, AddressImpl address, JTAPICallInfo callInfo, int initialState, byte[] bytes, int endpointType, int cause, JTAPICCNParticipantInfo[] participants, bool isConference, int eventReason, string bridgeId, string bridgeName, string bridgeDeviceName)
		{
			// Flags in this method are kept as ints set to 0 or 1 and tested with != 0.
			int conference = (isConference ? 1 : 0);
			// Runs before the crr reads below, which later supply the fallback remote address when
			// no other party is found.
			updateCurrentParties(ccnCall, callInfo, address);
			// Each side's capability on crr is replaced only when callInfo carries capability info
			// for it, and the previous crr value is handed to multiMediaCapability as its last
			// argument.
			if (callInfo.getCallingPartyMultiMediaCapabilityInfo() != null)
			{
				crr.setCallingTerminalMultiMediaCapabilityInfo(multiMediaCapability(callInfo.getCallingPartyMultiMediaBitMask(), callInfo.getCallingPartyMultiMediaCapabilityInfo().getVideoCapability(), callInfo.getCallingPartyMultiMediaCapabilityInfo().getTelepresenceInfo(), callInfo.getCallingPartyMultiMediaCapabilityInfo().getScreenCount(), crr.getCallingTerminalMultiMediaCapabilityInfo()));
			}
			if (callInfo.getCalledPartyMultiMediaCapabilityInfo() != null)
			{
				crr.setCalledTerminalMultiMediaCapabilityInfo(multiMediaCapability(callInfo.getCalledPartyMultiMediaBitMask(), callInfo.getCalledPartyMultiMediaCapabilityInfo().getVideoCapability(), callInfo.getCalledPartyMultiMediaCapabilityInfo().getTelepresenceInfo(), callInfo.getCalledPartyMultiMediaCapabilityInfo().getScreenCount(), crr.getCalledTerminalMultiMediaCapabilityInfo()));
			}
			// Defaults for the remote party: no address, an empty name, and both presentation
			// indicators at 1.
			AddressImpl oldActAddr = null;
			string otherName = java.lang.String.newhelper("");
			int otherNumberPI = 1;
			int otherNamePI = 1;
			JTAPICCNParticipantInfo[] otherParticipants = null;
			// isInitState is set to 1 and never changed, so the local connectionFor call further
			// down always runs on the create path.
			int isInitState = 1;
			int createRemoteConnections = 0;
			int isPark = 0;
			int isMultiParty = 0;
			string callingParty = callInfo.getCallingParty();
			callInfo.getCallingPartyName();
			string calledParty = callInfo.getCalledParty();
			string calledPartyName = callInfo.getCalledPartyName();
			int origin = callInfo.getOrigin();
			string huntPartyName = null;
			int reason = callInfo.getReason();
			// isOriginating is 1 when isCallingParty reports the address as the calling side; it
			// later chooses which pattern usage decides between hunt-list and plain addresses.
			int isOriginating = (isCallingParty(address, ccnCall, callInfo) ? 1 : 0);
			// The CTI call type itself (64 or 128) is stored as the forward-all key press
			// indicator, and only when the remote side is not in use.
			if (!ccnCall.isRemoteInUse() && (ccnCall.getCtiCallType() == 64 || ccnCall.getCtiCallType() == 128))
			{
				crr.setCFwdAllKeyPressIndicator(ccnCall.getCtiCallType());
			}
			AddressImpl callingAddress;
			// Originating lines, and calls whose calling pattern usage is 3, resolve the calling
			// address with endpoint type 1. Other calls use the given endpoint type. If resolving
			// fails, sharedAddress(...) supplies a fallback address with the same choice of type.
			if (isOriginating != 0)
			{
				callingAddress = partyAddress(callingParty, callInfo.getCallingPartyPartition(), 1, callInfo.getCallingPartyName());
			}
			else if (callInfo.getCCNCallInfo().getCgpnPatternUsage() == 3)
			{
				callingAddress = partyAddress(callingParty, callInfo.getCallingPartyPartition(), 1, callInfo.getCallingPartyName());
			}
			else
			{
				callingAddress = partyAddress(callingParty, callInfo.getCallingPartyPartition(), endpointType, callInfo.getCallingPartyName());
			}
			// Fallback when resolving fails. Originating lines use sharedAddress(0), not type 1,
			// while a non-originating call with calling pattern usage 3 falls back with
			// endpointType. For example, isOriginating = 0, usage 3 and endpointType 2 resolve
			// with type 1 but fall back to sharedAddress(2).
			if (callingAddress == null)
			{
				if (isOriginating != 0)
				{
					callingAddress = sharedAddress(0);
				}
				else
				{
					callingAddress = sharedAddress(endpointType);
				}
			}
			// urlInfo and partyInfo describe the local address; both stay null if no matching
			// participant is found.
			CalranexUrlInfoImpl urlInfo = null;
			CalranexPartyInfoImpl partyInfo = null;
			int index;
			// With two or more participants, the first entry whose number equals the address name
			// and whose partition passes getCallPtyInfoChg supplies the local party info. For
			// example, with participants [A, B, C] and the address B, index stops at 1. When
			// nothing matches, the loop ends with partyInfo still null.
			if (participants != null && participants.Length >= 2)
			{
				index = 0;
				while (true)
				{
					if (index < participants.Length)
					{
						string participantNumber = participants[index].number;
						if (!java.lang.String.instancehelper_equals(address.getName(), participantNumber) || !getCallPtyInfoChg(participants[index].partition, address.getPartition()))
						{
							index++;
							continue;
						}
						// URL info is built only when the participant carries an unmodified SIP
						// URL; otherwise null is passed to the party info.
						if (participants[index] != null && participants[index].partyDnInfo != null && participants[index].partyDnInfo.unModifiedsipUrl != null)
						{
							urlInfo = new CalranexUrlInfoImpl(participants[index].partyDnInfo.unModifiedsipUrl.host, participants[index].partyDnInfo.unModifiedsipUrl.user, participants[index].partyDnInfo.unModifiedsipUrl.port, participants[index].partyDnInfo.unModifiedsipUrl.transPortType, participants[index].partyDnInfo.unModifiedsipUrl.urlType);
						}
						partyInfo = new CalranexPartyInfoImpl(urlInfo, address, participants[index].name, participants[index].unicodeDisplayName, participants[index].displayNameLocale, participants[index].numberPI, participants[index].namePI, participants[index].partyDnInfo.getVoiceMailBox(), participants[index].partyDnInfo.getNumberType(), participants[index].bridgeParticipantID);
					}
					break;
				}
			}
			else
			{
				// Without a multi-party list, the local address counts as the calling side when
				// its name and partition match the calling DN info, and as the called side in
				// every other case.
				ICCNCallInfo ccnCallInfo = callInfo.getCCNCallInfo();
				if (java.lang.String.instancehelper_equals(address.getName(), callingParty) && getCallPtyInfoChg(address.getPartition(), ccnCallInfo.getCallingPartyDnInfo().getPartition()))
				{
					if (ccnCallInfo != null && ccnCallInfo.getCallingPartyDnInfo() != null && ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null)
					{
						urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
					}
					partyInfo = new CalranexPartyInfoImpl(urlInfo, address, callInfo.getCallingPartyName(), callInfo.getCurrentCallingPartyUnicodeDisplayName(), callInfo.getCurrentCallingPartyUnicodeDisplayNamelocale(), callInfo.getCallingPartyPi(), callInfo.getCallingPartyNamePi(), ccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCallingPartyDnInfo().getNumberType());
				}
				else
				{
					if (ccnCallInfo != null && ccnCallInfo.getCalledPartyDnInfo() != null && ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null)
					{
						urlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
					}
					partyInfo = new CalranexPartyInfoImpl(urlInfo, address, callInfo.getCalledPartyName(), callInfo.getCurrentCalledPartyUnicodeDisplayName(), callInfo.getCurrentCalledPartyUnicodeDisplayNamelocale(), callInfo.getCalledPartyPi(), callInfo.getCalledPartyNamePi(), ccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCalledPartyDnInfo().getNumberType());
				}
			}
			// Ordinary calls use state 100 and conferences use 110. The conference case also
			// records the bridge id, name and device name on crr.
			int state;
			if (conference == 0)
			{
				state = 100;
			}
			else
			{
				crr.setLocalConferenceBridgeId(bridgeId, bridgeName, bridgeDeviceName);
				state = 110;
			}
			// When an unobserved connection for the address already exists, it is given the call
			// and party info, moved from cru to crt under the address, and recorded. This path
			// skips the state switch and all remote connection work.
			ConnectionImpl connection = unobservedConnection(address);
			if (connection != null)
			{
				connection.I(ccnCall, partyInfo);
				cru.remove(connection);
				crt.put(address, connection);
				recordCCNCall(ccnCall, address, origin);
			}
			else
			{
				// stateCause starts from the state value and is later replaced by callControlCauseForReason(state,
				// reason), which is what the traces and the contains(...) calls report.
				int stateCause = state;
				// The local connection's name and PIs default to "" and 1. If the address matches
				// both the calling and the called party, the called values win because they are
				// checked second.
				string callingName = java.lang.String.newhelper("");
				int numberPI = 1;
				int namePI = 1;
				if (isInitState != 0)
				{
					if (java.lang.String.instancehelper_equals(address.getName(), callInfo.getCallingParty()) && getCallPtyInfoChg(address.getPartition(), callInfo.getCallingPartyPartition()))
					{
						numberPI = (callInfo.getCallingPartyPi() ? 1 : 0);
						namePI = (callInfo.getCallingPartyNamePi() ? 1 : 0);
						callingName = callInfo.getCallingPartyName();
					}
					if (java.lang.String.instancehelper_equals(address.getName(), callInfo.getCalledParty()) && getCallPtyInfoChg(address.getPartition(), callInfo.getCalledPartyPartition()))
					{
						numberPI = (callInfo.getCalledPartyPi() ? 1 : 0);
						namePI = (callInfo.getCalledPartyNamePi() ? 1 : 0);
						callingName = callInfo.getCalledPartyName();
					}
					// The local connection is created with true in the eighth argument and no
					// participant call id; later remote connections pass false.
					connection = connectionFor(ccnCall, address, callingName, state, cause, origin, eventReason, true, numberPI != 0, namePI != 0, partyInfo, null);
				}
				// A conference with a participant list takes one of two routes: two or more
				// entries fill the member arrays, while fewer pick a single other party.
				if (conference != 0 && participants != null)
				{
					if (participants.Length >= 2)
					{
						// The multi-party path turns on remote connection creation up front. Of
						// the switch cases, only OFFERING can clear that flag again, and only for
						// non-conference calls, so it is normally cleared only by the DVO check
						// after the switch.
						isMultiParty = 1;
						B = true;
						createRemoteConnections = 1;
						// csg and csh are instance fields sized to the full participant count.
						// writeIndex packs only the non-local entries, so the trailing slots stay
						// null. For example, three participants of which one is local fill csg[0]
						// and csg[1] and leave csg[2] null; the loops below stop at the first null
						// slot.
						csg = new AddressImpl[participants.Length];
						otherParticipants = new JTAPICCNParticipantInfo[participants.Length];
						this.csh = (int[])java.lang.reflect.Array.newInstance(java.lang.Integer.TYPE, participants.Length);
						int writeIndex = 0;
						int readIndex = 0;
						while (true)
						{
							if (readIndex < participants.Length)
							{
								string number = participants[readIndex].number;
								// An entry is kept when its number differs from the address name,
								// or when the number is the same but the partition does not match.
								if (!java.lang.String.instancehelper_equals(address.getName(), number) || (java.lang.String.instancehelper_equals(address.getName(), number) && !getCallPtyInfoChg(participants[readIndex].partition, address.getPartition())))
								{
									csh[writeIndex] = participants[readIndex].state;
									otherParticipants[writeIndex] = participants[readIndex];
									// A participant without a number gets a shared address from
									// its partition and endpoint type. writeIndex is advanced in
									// the last assignment of whichever branch runs.
									if (number == null || java.lang.String.instancehelper_length(number) == 0)
									{
										csg[writeIndex] = sharedAddress(participants[readIndex].partition, participants[readIndex].endpointType);
										otherParticipants[writeIndex].name = participants[readIndex].name;
										otherParticipants[writeIndex].numberPI = participants[readIndex].numberPI;
										otherParticipants[writeIndex++].namePI = participants[readIndex].namePI;
									}
									else if (participants[readIndex].huntMemberDn == null || java.lang.String.instancehelper_length(participants[readIndex].huntMemberDn) == 0)
									{
										csg[writeIndex] = partyAddress(number, participants[readIndex].partition, participants[readIndex].endpointType, participants[readIndex].name);
										otherParticipants[writeIndex].huntMemberDn = null;
										otherParticipants[writeIndex++].huntMemberPartition = null;
									}
									else
									{
										csg[writeIndex] = huntListAddress(participants[readIndex].number, participants[readIndex].partition);
										otherParticipants[writeIndex].huntMemberDn = participants[readIndex].huntMemberDn;
										otherParticipants[writeIndex++].huntMemberPartition = participants[readIndex].huntMemberPartition;
									}
								}
								readIndex++;
								continue;
							}
							break;
						}
					}
					else
					{
						// With zero or one participant, the first entry that does not match the
						// local address becomes oldActAddr, together with its name and
						// presentation indicators.
						index = 0;
						while (true)
						{
							if (index < participants.Length)
							{
								string number = participants[index].number;
								if (!java.lang.String.instancehelper_equals(address.getName(), number) || !getCallPtyInfoChg(participants[index].partition, address.getPartition()))
								{
									oldActAddr = partyAddress(number, participants[index].partition, participants[index].endpointType, participants[index].name);
									otherName = participants[index].name;
									otherNumberPI = (participants[index].numberPI ? 1 : 0);
									otherNamePI = (participants[index].namePI ? 1 : 0);
									break;
								}
								index++;
								continue;
							}
							break;
						}
					}
				}
				else
				{
					// Two-party calls: the remote party is the opposite side of whichever side the
					// local address matches by name and partition.
					string otherNumber = null;
					string otherPartition = null;
					if (java.lang.String.instancehelper_equals(address.getName(), callingParty) && getCallPtyInfoChg(address.getPartition(), callInfo.getCallingPartyPartition()))
					{
						otherNumber = calledParty;
						otherName = callInfo.getCalledPartyName();
						otherNumberPI = (callInfo.getCalledPartyPi() ? 1 : 0);
						otherNamePI = (callInfo.getCalledPartyNamePi() ? 1 : 0);
						otherPartition = callInfo.getCalledPartyPartition();
					}
					if (java.lang.String.instancehelper_equals(address.getName(), calledParty) && getCallPtyInfoChg(address.getPartition(), callInfo.getCalledPartyPartition()))
					{
						otherNumber = callingParty;
						otherName = callInfo.getCallingPartyName();
						otherNumberPI = (callInfo.getCallingPartyPi() ? 1 : 0);
						otherNamePI = (callInfo.getCallingPartyNamePi() ? 1 : 0);
						otherPartition = callInfo.getCallingPartyPartition();
					}
					// When hunt lists are enabled and either side has pattern usage 4, the other
					// side is chosen by direction instead. huntPartyName then takes the local
					// side's name for the hunt connections.
					if (crq.getJTAPIProperties().getHuntListEnabled() && (callInfo.getCCNCallInfo().getCgpnPatternUsage() == 4 || callInfo.getCCNCallInfo().getCdpnPatternUsage() == 4))
					{
						if (isOriginating != 0)
						{
							otherNumber = calledParty;
							otherName = callInfo.getCalledPartyName();
							otherNumberPI = (callInfo.getCalledPartyPi() ? 1 : 0);
							otherNamePI = (callInfo.getCalledPartyNamePi() ? 1 : 0);
							otherPartition = callInfo.getCalledPartyPartition();
							huntPartyName = callInfo.getCallingPartyName();
						}
						else
						{
							otherNumber = callingParty;
							otherName = callInfo.getCallingPartyName();
							otherNumberPI = (callInfo.getCallingPartyPi() ? 1 : 0);
							otherNamePI = (callInfo.getCallingPartyNamePi() ? 1 : 0);
							otherPartition = callInfo.getCallingPartyPartition();
							huntPartyName = callInfo.getCalledPartyName();
						}
					}
					// The pattern usage of the remote side decides the address kind: the calling
					// usage for non-originating lines and the called usage for originating ones. A
					// value of 4 gives a hunt-list address. For example, isOriginating = 1 with
					// called usage 4 calls huntListAddress(otherNumber, otherPartition).
					if (otherNumber != null && java.lang.String.instancehelper_length(otherNumber) > 0)
					{
						oldActAddr = ((isOriginating == 0) ? ((callInfo.getCCNCallInfo().getCgpnPatternUsage() != 4) ? partyAddress(otherNumber, otherPartition, endpointType, otherName) : huntListAddress(otherNumber, otherPartition)) : ((callInfo.getCCNCallInfo().getCdpnPatternUsage() != 4) ? partyAddress(otherNumber, otherPartition, endpointType, otherName) : huntListAddress(otherNumber, otherPartition)));
					}
				}
				// The literal "Park Number" as the called party name marks the call as park.
				if ("Park Number".Equals(calledPartyName))
				{
					isPark = 1;
				}
				// With no remote address, the current called or calling address from crr is used;
				// only the name, not the partition, chooses the side. Both PIs are reset to 1 here
				// and in both park branches, and the park branches also call I(true) on
				// oldActAddr.
				if (oldActAddr == null)
				{
					if (java.lang.String.instancehelper_equals(address.getName(), callingParty))
					{
						oldActAddr = (AddressImpl)crr.getCurrentCalledAddress();
					}
					else
					{
						oldActAddr = (AddressImpl)crr.getCurrentCallingAddress();
					}
					otherNumberPI = 1;
					otherNamePI = 1;
				}
				else if (oldActAddr.getName().Equals("Park Number"))
				{
					oldActAddr.I(true);
					isPark = 1;
					otherNumberPI = 1;
					otherNamePI = 1;
				}
				else if ("Park Number".Equals(calledPartyName))
				{
					oldActAddr.I(true);
					isPark = 1;
					otherNumberPI = 1;
					otherNamePI = 1;
				}
				stateCause = this.callControlCauseForReason(stateCause, reason);
				// Only OFFERING and DIALTONE emit connection state changes here. The other cases
				// only trace and, for some states, set createRemoteConnections; DIALING and
				// DISCONNECTED leave it unchanged.
				switch (initialState)
				{
				case 2:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to OFFERING for " + address.toPrintString() + " Cause=" + JTAPIDecoder.getCallCtlCause(stateCause) + " Reason= " + reason);
					}
					// For reason 11 the terminal named by the line's device is put in pickup
					// condition. Exceptions that map to a Java exception are traced and swallowed;
					// anything else is rethrown.
					if (reason == 11)
					{
						try
						{
							((TerminalImpl)crq.getTerminal(ccnCall.getLine().getDevice().getName())).setPickupCondition();
						}
						catch (System.Exception ex)
						{
							java.lang.Exception mapped = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
							if (mapped == null)
							{
								throw;
							}
							crq.errorTrace("Caught Exception = " + mapped);
						}
					}
					// If the local connection is already in state 50 on this same call id, the
					// rest of OFFERING is skipped, but the steps after the switch still run.
					if (connection.getState() == 50 && connection.C().getCallID().equals(ccnCall.getCallID()))
					{
						break;
					}
					// For reasons 6, 7, 5 and 3, a calling address whose I() is false, or endpoint
					// type 2 or 3, flags remote creation when no unobserved connection exists for
					// it. A previous called address that has an unobserved connection also gets
					// addConnection with 210.
					if (reason == 6 || reason == 7 || reason == 5 || reason == 3)
					{
						if (!callingAddress.I() || endpointType == 2 || endpointType == 3)
						{
							if (unobservedConnection(callingAddress) == null)
							{
								createRemoteConnections = 1;
							}
						}
						AddressImpl redirectAddress = previousCalledAddress(callInfo.getCallingParty(), callInfo.getCalledParty(), endpointType, callInfo.getCallingPartyPartition(), callInfo.getCalledPartyPartition());
						if (redirectAddress != null && !redirectAddress.I() && unobservedConnection(redirectAddress) != null)
						{
							addConnection(null, 1, ccnCall, 1, state, cause, 210, eventReason);
						}
					}
					// General rule: conferences always qualify, and non-conference calls qualify
					// only for a reason other than 6 with both cry and csa false.
					if ((!callingAddress.I() || endpointType == 2 || endpointType == 3) && (conference != 0 || (reason != 6 && !cry && !csa)))
					{
						createRemoteConnections = 1;
					}
					// Unless the ProcessOfferingAfterNewcallevent property is set, a
					// non-conference offer cancels remote creation when oldActAddr already has an
					// unobserved connection. It sets crx to 129 for reasons 5, 3 and 4, but not 6,
					// and then moves the local connection to 49 (argument 3 when numberPI is 0,
					// else 2) and raises event 81.
					if (conference == 0 && !crq.getJTAPIProperties().getProcessOfferingAfterNewcallevent())
					{
						if (unobservedConnection(oldActAddr) != null)
						{
							createRemoteConnections = 0;
						}
						if (reason == 6 || reason == 5 || reason == 3 || reason == 4)
						{
							if (reason != 6)
							{
								crx = 129;
							}
						}
						setConnectionState(ccnCall, address, (numberPI == 0) ? 3 : 2, 49, state, cause, connection, eventReason);
						contains(ccnCall, address, 81, state, cause, stateCause, connection, eventReason);
					}
					break;
				case 3:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to ACCEPTED for " + address.toPrintString());
					}
					// ACCEPTED, ONHOLD, CONNECTED and WHISPER also accept endpoint type 3, and
					// CONNECTED and WHISPER exclude park calls. PROCEEDING, RINGBACK and
					// PROGRESSING test only I() and destination type 2.
					if (isMultiParty == 0 && (!oldActAddr.I() || ccnCall.getDestinationType() == 2 || endpointType == 3))
					{
						createRemoteConnections = 1;
					}
					break;
				case 8:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to CONNECTED for " + address.toPrintString());
					}
					if (isMultiParty == 0 && isPark == 0 && (!oldActAddr.I() || ccnCall.getDestinationType() == 2 || endpointType == 3))
					{
						createRemoteConnections = 1;
					}
					break;
				case 4:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to DIALTONE for " + address.toPrintString());
					}
					// DIALTONE on a non-conference call sets connection state 51 with event 84.
					// The terminal connection goes to 66 when the remote side is in use or the
					// call is not presentable, followed by 101 for privacy, call select status 2
					// or a non-presentable call, and 100 otherwise. In all other cases it goes to
					// 67 with 98.
					if (conference == 0)
					{
						setConnectionState(ccnCall, address, (numberPI == 0) ? 3 : 2, 51, state, cause, connection, eventReason);
						contains(ccnCall, address, 84, state, cause, stateCause, connection, eventReason);
						if (ccnCall.isRemoteInUse() || !callInfo.getCallPresentable())
						{
							TerminalConnectionImpl terminalConnection = setTerminalConnectionState(address, ccnCall, 66, state, cause, connection, null, eventReason);
							if (ccnCall.isPrivacyOn() || ccnCall.getCallSelectStatus() == 2 || !callInfo.getCallPresentable())
							{
								ctiDebugTrace(address, ccnCall, 101, state, cause, stateCause, connection, terminalConnection, eventReason);
							}
							else
							{
								ctiDebugTrace(address, ccnCall, 100, state, cause, stateCause, connection, terminalConnection, eventReason);
							}
						}
						else
						{
							TerminalConnectionImpl terminalConnection = setTerminalConnectionState(address, ccnCall, 67, state, cause, connection, null, eventReason);
							ctiDebugTrace(address, ccnCall, 98, state, cause, stateCause, connection, terminalConnection, eventReason);
						}
					}
					break;
				case 5:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to DIALING for " + address.toPrintString());
					}
					break;
				case 9:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to PROCEEDING for " + address.toPrintString());
					}
					if (isMultiParty == 0 && (!oldActAddr.I() || ccnCall.getDestinationType() == 2))
					{
						createRemoteConnections = 1;
					}
					break;
				case 10:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to ONHOLD for " + address.toPrintString());
					}
					if (isMultiParty == 0 && (!oldActAddr.I() || ccnCall.getDestinationType() == 2 || endpointType == 3))
					{
						createRemoteConnections = 1;
					}
					break;
				case 6:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to RINGBACK for " + address.toPrintString());
					}
					if (isMultiParty == 0 && (!oldActAddr.I() || ccnCall.getDestinationType() == 2))
					{
						createRemoteConnections = 1;
					}
					break;
				case 14:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to DISCONNECTED for " + address.toPrintString());
					}
					break;
				case 17:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to PROGRESSING for " + address.toPrintString());
					}
					if (isMultiParty == 0 && (!oldActAddr.I() || ccnCall.getDestinationType() == 2))
					{
						createRemoteConnections = 1;
					}
					break;
				case 18:
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("{" + crr + "} Initializing to WHISPER for " + address.toPrintString());
					}
					if (isMultiParty == 0 && isPark == 0 && (!oldActAddr.I() || ccnCall.getDestinationType() == 2 || endpointType == 3))
					{
						createRemoteConnections = 1;
					}
					break;
				default:
					// Unlike the other cases, this trace is not gated by
					// jtapiImplDebugTraceEnabled.
					crq.jtapiImplDebugTrace("{" + crr + "} Unsupported initial state " + initialState + " for " + address.toPrintString());
					break;
				}
				// Pattern usage 4 on either side forces remote creation whatever the initial state
				// was.
				if (callInfo.getCCNCallInfo().getCgpnPatternUsage() == 4 || callInfo.getCCNCallInfo().getCdpnPatternUsage() == 4)
				{
					createRemoteConnections = 1;
				}
				// Checked after the pattern usage rule, so a CTI call type of 8192 with an empty
				// or blank calling party always cancels remote creation.
				if (ccnCall.getCtiCallType() == 8192 && (callInfo.getCallingParty() == null || java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(callInfo.getCallingParty()), "")))
				{
					if (crq.jtapiImplDebugTraceEnabled())
					{
						crq.jtapiImplDebugTrace("initializeCallState: {Address:" + address.toPrintString() + " Call:" + crr + "} This is a DVO call, do not create extra external connection for Unknown CallingParty");
					}
					createRemoteConnections = 0;
				}
				ConnectionImpl otherConnection = null;
				// csa being true suppresses every remote connection regardless of the flag.
				if (createRemoteConnections != 0 && !csa)
				{
					// First pass: each member slot up to the first null gets a remote connection
					// when its I() is false and no unobserved connection exists. Each connection
					// carries the member's party info and call id, and reason rather than
					// eventReason is passed.
					if (isMultiParty != 0 && csg != null)
					{
						index = 0;
						while (true)
						{
							if (index >= csg.Length)
							{
								break;
							}
							if (csg[index] == null)
							{
								break;
							}
							if (!csg[index].I() && unobservedConnection(csg[index]) == null)
							{
								CalranexUrlInfoImpl memberUrlInfo = null;
								if (otherParticipants[index] != null && otherParticipants[index].partyDnInfo != null && otherParticipants[index].partyDnInfo.unModifiedsipUrl != null)
								{
									memberUrlInfo = new CalranexUrlInfoImpl(otherParticipants[index].partyDnInfo.unModifiedsipUrl.host, otherParticipants[index].partyDnInfo.unModifiedsipUrl.user, otherParticipants[index].partyDnInfo.unModifiedsipUrl.port, otherParticipants[index].partyDnInfo.unModifiedsipUrl.transPortType, otherParticipants[index].partyDnInfo.unModifiedsipUrl.urlType);
								}
								CalranexPartyInfoImpl info = new CalranexPartyInfoImpl(memberUrlInfo, csg[index], otherParticipants[index].name, otherParticipants[index].unicodeDisplayName, otherParticipants[index].displayNameLocale, otherParticipants[index].numberPI, otherParticipants[index].namePI, otherParticipants[index].partyDnInfo.getVoiceMailBox(), otherParticipants[index].partyDnInfo.getNumberType(), otherParticipants[index].bridgeParticipantID);
								otherConnection = connectionFor(ccnCall, csg[index], otherParticipants[index].name, state, cause, origin, reason, false, otherParticipants[index].numberPI, otherParticipants[index].namePI, info, otherParticipants[index].callId);
								// A member whose address type is 6 and who has a hunt member DN
								// also gets a connection for that member, resolved with endpoint
								// type 1. The member connection points to the hunt connection, and
								// the hunt connection receives the member through its I(...) call.
								if (csg[index].getType() == 6 && otherParticipants[index].huntMemberDn != null && java.lang.String.instancehelper_length(otherParticipants[index].huntMemberDn) != 0)
								{
									AddressImpl huntMemberAddress = partyAddress(otherParticipants[index].huntMemberDn, otherParticipants[index].huntMemberPartition, 1);
									if (huntMemberAddress != null && !huntMemberAddress.I())
									{
										ConnectionImpl huntMemberConnection = connectionFor(ccnCall, huntMemberAddress, "", state, cause, origin, reason, false, otherParticipants[index].numberPI, otherParticipants[index].namePI, info, otherParticipants[index].callId);
										if (huntMemberConnection != null)
										{
											huntMemberConnection.setCalranexHuntConnection((CalranexHuntConnection)otherConnection);
										}
										if (otherConnection != null)
										{
											((CalranexHuntConnectionImpl)otherConnection).I(huntMemberConnection);
										}
									}
								}
								// The member's call id is stored as its conference id. When
								// displayNameCode finds a code in the name, it becomes the prefix
								// code and addConnection is raised with 20, passing cause twice.
								if (otherConnection != null)
								{
									otherConnection.setConferenceCI(otherParticipants[index].callId);
									string callSecurityStatus = displayNameCode(otherParticipants[index].name);
									if (callSecurityStatus != null)
									{
										otherConnection.setPrefixCode(callSecurityStatus);
										addConnection(csg[index], 1, ccnCall, 20, state, cause, cause, eventReason);
									}
								}
							}
							index++;
						}
						// Second pass: existing unobserved connections that do not yet list this
						// participant's call id in cys receive its party info under that id, so a
						// connection can hold several members.
						for (index = 0; index < otherParticipants.Length; index++)
						{
							if (csg[index] == null)
							{
								break;
							}
							if (!csg[index].I())
							{
								otherConnection = unobservedConnection(csg[index]);
								if (otherConnection != null && !otherConnection.cys.containsValue(otherParticipants[index].callId))
								{
									CalranexUrlInfoImpl memberUrlInfo = null;
									if (otherParticipants[index] != null && otherParticipants[index].partyDnInfo != null && otherParticipants[index].partyDnInfo.unModifiedsipUrl != null)
									{
										memberUrlInfo = new CalranexUrlInfoImpl(otherParticipants[index].partyDnInfo.unModifiedsipUrl.host, otherParticipants[index].partyDnInfo.unModifiedsipUrl.user, otherParticipants[index].partyDnInfo.unModifiedsipUrl.port, otherParticipants[index].partyDnInfo.unModifiedsipUrl.transPortType, otherParticipants[index].partyDnInfo.unModifiedsipUrl.urlType);
									}
									CalranexPartyInfoImpl memberPartyInfo = new CalranexPartyInfoImpl(memberUrlInfo, csg[index], otherParticipants[index].name, otherParticipants[index].unicodeDisplayName, otherParticipants[index].displayNameLocale, otherParticipants[index].numberPI, otherParticipants[index].namePI, otherParticipants[index].partyDnInfo.getVoiceMailBox(), otherParticipants[index].partyDnInfo.getNumberType(), otherParticipants[index].bridgeParticipantID);
									otherConnection.addPartyInfo(memberPartyInfo, otherParticipants[index].callId);
								}
							}
						}
					}
					else
					{
						// The single-party route rebuilds partyInfo for the remote connection. The
						// side chosen follows the local address match, and the values come from
						// crr's current calling or called getters.
						ICCNCallInfo ccnCallInfo = callInfo.getCCNCallInfo();
						CalranexUrlInfoImpl otherUrlInfo = null;
						if (java.lang.String.instancehelper_equals(address.getName(), callingParty) && getCallPtyInfoChg(address.getPartition(), ccnCallInfo.getCallingPartyDnInfo().getPartition()))
						{
							if (ccnCallInfo != null && ccnCallInfo.getCallingPartyDnInfo() != null && ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl != null)
							{
								otherUrlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.host, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.port, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCallingPartyDnInfo().unModifiedsipUrl.urlType);
							}
							partyInfo = new CalranexPartyInfoImpl(otherUrlInfo, crr.getCurrentCallingAddress(), crr.getCurrentCallingPartyDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayName(), crr.getCurrentCallingPartyUnicodeDisplayNamelocale(), crr.getCurrentCallingAddressPI(), crr.getCurrentCallingDisplayNamePI(), ccnCallInfo.getCallingPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCallingPartyDnInfo().getNumberType());
						}
						else
						{
							if (ccnCallInfo != null && ccnCallInfo.getCalledPartyDnInfo() != null && ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl != null)
							{
								otherUrlInfo = new CalranexUrlInfoImpl(ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.host, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.user, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.port, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.transPortType, ccnCallInfo.getCalledPartyDnInfo().unModifiedsipUrl.urlType);
							}
							partyInfo = new CalranexPartyInfoImpl(otherUrlInfo, crr.getCurrentCalledAddress(), crr.getCurrentCalledPartyDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayName(), crr.getCurrentCalledPartyUnicodeDisplayNamelocale(), crr.getCurrentCalledAddressPI(), crr.getCurrentCalledDisplayNamePI(), ccnCallInfo.getCalledPartyDnInfo().getVoiceMailBox(), ccnCallInfo.getCalledPartyDnInfo().getNumberType());
						}
						// The remote connection is created only when oldActAddr is non-null, has
						// no observed connection, and has I() false, and when the CTI call type is
						// not 2048.
						if (observedConnection(oldActAddr) == null && oldActAddr != null && !oldActAddr.I() && ccnCall.getCtiCallType() != 2048)
						{
							otherConnection = connectionFor(ccnCall, oldActAddr, otherName, state, cause, origin, reason, false, otherNumberPI != 0, otherNamePI != 0, partyInfo, null);
						}
						// Hunt-list addresses come from the unmodified numbers on each side with
						// pattern usage 4. Their connections are created only when no unobserved
						// one exists, and both use huntPartyName and the same partyInfo.
						if (crq.getJTAPIProperties().getHuntListEnabled())
						{
							AddressImpl huntCalledAddress = null;
							AddressImpl huntCallingAddress = null;
							ConnectionImpl huntCalledConnection = null;
							ConnectionImpl huntCallingConnection = null;
							if (callInfo.getCCNCallInfo().getCdpnPatternUsage() == 4)
							{
								huntCalledAddress = huntListAddress(callInfo.getCCNCallInfo().getUnModifiedCalledParty(), callInfo.getCCNCallInfo().getCalledPartyDnInfo().getPartition());
							}
							if (callInfo.getCCNCallInfo().getCgpnPatternUsage() == 4)
							{
								huntCallingAddress = huntListAddress(callInfo.getCCNCallInfo().getUnModifiedCallingParty(), callInfo.getCCNCallInfo().getCallingPartyDnInfo().getPartition());
							}
							if (huntCalledAddress != null && unobservedConnection(huntCalledAddress) == null)
							{
								huntCalledConnection = connectionFor(ccnCall, huntCalledAddress, huntPartyName, state, cause, origin, reason, false, otherNumberPI != 0, otherNamePI != 0, partyInfo, null);
							}
							if (huntCallingAddress != null && unobservedConnection(huntCallingAddress) == null)
							{
								huntCallingConnection = connectionFor(ccnCall, huntCallingAddress, huntPartyName, state, cause, origin, reason, false, otherNumberPI != 0, otherNamePI != 0, partyInfo, null);
							}
							// Originating lines link the remote connection to the calling-side
							// hunt connection. Otherwise the local connection is linked to the
							// called-side one.
							if (isOriginating != 0)
							{
								if (otherConnection != null)
								{
									otherConnection.setCalranexHuntConnection((CalranexHuntConnection)huntCallingConnection);
								}
								if (huntCallingConnection != null)
								{
									((CalranexHuntConnectionImpl)huntCallingConnection).I(otherConnection);
								}
							}
							else
							{
								if (connection != null)
								{
									connection.setCalranexHuntConnection((CalranexHuntConnection)huntCalledConnection);
								}
								if (huntCalledConnection != null)
								{
									((CalranexHuntConnectionImpl)huntCalledConnection).I(connection);
								}
								else
								{
									// Without a new called-side hunt connection, the call's
									// existing hunt connection is attached to the local
									// connection. It receives the local connection back only when
									// its address equals huntCalledAddress.
									CalranexHuntConnectionImpl existingHuntConnection = (CalranexHuntConnectionImpl)findHuntConnection(ccnCall);
									if (existingHuntConnection != null)
									{
										if (java.lang.Object.instancehelper_equals(existingHuntConnection.getAddress(), huntCalledAddress))
										{
											existingHuntConnection.I(connection);
										}
										connection.setCalranexHuntConnection(existingHuntConnection);
									}
								}
							}
						}
						// Same prefix code handling as in the multi-party pass, using the remote
						// party's name.
						if (otherConnection != null)
						{
							string callSecurityStatus = displayNameCode(otherName);
							if (callSecurityStatus != null)
							{
								otherConnection.setPrefixCode(callSecurityStatus);
								addConnection(oldActAddr, 1, ccnCall, 20, state, cause, cause, eventReason);
							}
						}
					}
				}
			}
		}
	}
}
