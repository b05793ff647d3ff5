using com.calranex.cti.client;

namespace com.calranex.jtapi
{
	/// <summary>
	/// CallManager's conference and transfer members: the parties a conference or a transfer adds
	/// to the call, and what a TransferManager or ConferenceManager asks of the call's manager.
	/// </summary>
	public sealed partial class CallManager
	{
		/// <summary>
		/// Parties added by a conference: every participant whose line is not observed gets its
		/// connection in the call, in the participant's state, with the conference's cause.
		/// </summary>
		internal void addConferenceParties(ICCNCall call, AddressImpl address, JTAPICCNParticipantInfo participant, JTAPICCNParticipantInfo[] participants, JTAPICCNParticipantInfo controller, int reason)
		{
			addParticipants(call, participant, participants, reason);
			deliverQueuedEvents();
		}

		/// <summary>Parties added by a barge, a park or a join: as for a conference.</summary>
		internal void addJoinedParties(ICCNCall call, AddressImpl address, JTAPICCNParticipantInfo participant, JTAPICCNParticipantInfo[] participants, JTAPICCNParticipantInfo controller, int reason)
		{
			addConferenceParties(call, address, participant, participants, controller, reason);
		}

		/// <summary>
		/// Parties added by a transfer: as for a conference; the transfer controller, when it is
		/// outside the provider, leaves the call.
		/// </summary>
		internal void addTransferParties(ICCNCall call, AddressImpl address, JTAPICCNParticipantInfo participant, JTAPICCNParticipantInfo[] participants, AddressImpl transferController)
		{
			addParticipants(call, participant, participants, 2);
			if (transferController != null && !transferController.I() && unobservedConnection(transferController) != null)
			{
				addConnection(transferController, 1, call, 1, 100, 0, 212, 2);
			}
			deliverQueuedEvents();
		}

		private void addParticipants(ICCNCall call, JTAPICCNParticipantInfo participant, JTAPICCNParticipantInfo[] participants, int reason)
		{
			addParticipant(call, participant, reason);
			for (int i = 0; participants != null && i < participants.Length; i++)
			{
				addParticipant(call, participants[i], reason);
			}
		}

		private void addParticipant(ICCNCall call, JTAPICCNParticipantInfo participant, int reason)
		{
			if (participant == null)
			{
				return;
			}
			AddressImpl participantAddress = participant.huntMemberDn == null || java.lang.String.instancehelper_length(participant.huntMemberDn) == 0
				? partyAddress(participant.number, participant.partition, participant.endpointType, participant.name)
				: huntListAddress(participant.number, participant.partition);
			if (!participantAddress.I())
			{
				if (unobservedConnection(participantAddress) == null)
				{
					connectionFor(call, participantAddress, participant.name, 100, 31, 0, reason, false, participant.numberPI, participant.namePI, new CalranexPartyInfoImpl(null, participantAddress, participant.name, participant.unicodeDisplayName, participant.displayNameLocale, participant.numberPI, participant.namePI, participant.partyDnInfo.getVoiceMailBox(), participant.partyDnInfo.getNumberType(), participant.bridgeParticipantID), participant.callId);
				}
				addConnection(participantAddress, 1, call, participant.state, 100, 0, callControlCauseForReason(100, reason), reason);
			}
		}

		/// <summary>The call's terminal connections.</summary>
		internal java.util.Enumeration terminalConnections()
		{
			return terminalConnectionElements();
		}

		/// <summary>Binds the call to a transfer (events are sent as transferring) or unbinds it.</summary>
		internal void setTransfer(bool transferring, TransferManager transferManager)
		{
			cry = transferring;
			crz = transferManager;
		}

		/// <summary>Binds the call to a conference (events are sent as merging) or unbinds it.</summary>
		internal void setConference(bool merging, ConferenceManager conferenceManager)
		{
			csa = merging;
			csb = conferenceManager;
		}

		/// <summary>Clears the call: every observed connection goes idle with the reason.</summary>
		internal void clearCall(int reason)
		{
			java.util.Enumeration connections = crt.elements();
			while (connections.hasMoreElements())
			{
				ICCNCall call = ((ConnectionImpl)connections.nextElement()).C();
				if (call != null)
				{
					clearObservedConnections(call, reason, 100);
					return;
				}
			}
		}

		/// <summary>A state change the line did not report, made up for the address's leg.</summary>
		internal void makeUpCallStateChange(ICCNCall call, int state, int cause, AddressImpl address, string extraInfo, int reason, JTAPICallInfo callInfo)
		{
			callStateChanged(call, state, 0, address, cause, cause, extraInfo, reason, callInfo, crr.Q);
		}
	}
}
