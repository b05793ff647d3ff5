using com.calranex.cti.client;

namespace com.calranex.jtapi
{
	/// <summary>
	/// The observation of an open line: a call new to the line joins the call of its global call
	/// id, which takes the call observers of the line's terminal, and the call's engine builds the
	/// line's part in it.
	/// </summary>
	public sealed class AddressCallObserver : java.lang.Object
	{
		private readonly ProviderImpl provider;

		private readonly IntraProviderAddress address;

		internal AddressCallObserver(ProviderImpl provider, IntraProviderAddress address)
		{
			this.provider = provider;
			this.address = address;
		}

		public AddressImpl getAddress()
		{
			return address;
		}

		/// <summary>The call of the global call id (made if new), with the call observers of the line's terminal added.</summary>
		internal CallImpl getCall(ICCNCall ccnCall)
		{
			CallImpl call = provider.Z().I(ccnCall.getGlobalCallID());
			TerminalImpl terminal = provider.Z(ccnCall.getDeviceName());
			if (terminal != null)
			{
				call.addObservers(terminal.getCallObservers());
			}
			return call;
		}

		/// <summary>A call new to the line, in its first state; reason is the CTI call reason.</summary>
		internal void newCall(ICCNCall ccnCall, ICCNCallInfo callInfo, int state, byte[] userData, int destinationCallManagerID, int destinationType, int reason)
		{
			CallImpl call = getCall(ccnCall);
			call.cqh.initializeCallState(ccnCall, address, new JTAPICallInfo(callInfo, provider), state, userData, destinationType, 128, null, false, reason, null, null, null);
			call.cqh.deliverEvents();
		}

		/// <summary>The parties as the engine reads them; null stays null.</summary>
		internal static JTAPICCNParticipantInfo I(CCNParticipantInfo party)
		{
			return party == null ? null : new JTAPICCNParticipantInfo(party.modifiedNumber, party.number, party.name, party.numberPI, party.namePI, party.endpointType, party.state, party.partition, party.unicodeName, party.locale, party.partyDnInfo, party.callId, party.huntMemberDn, party.huntMemberPartition, party.bridgeParticipantID);
		}

		internal static JTAPICCNParticipantInfo[] I(CCNParticipantInfo[] parties)
		{
			if (parties == null)
			{
				return null;
			}
			JTAPICCNParticipantInfo[] participants = new JTAPICCNParticipantInfo[parties.Length];
			for (int i = 0; i < parties.Length; i++)
			{
				participants[i] = I(parties[i]);
			}
			return participants;
		}

		/// <summary>
		/// A call already on the line when it opened, with its conference parties if any: the line's
		/// part is built, then brought to the call's state as a state change with the CTI cause would.
		/// </summary>
		internal void existingCall(ICCNCall ccnCall, ICCNCallInfo callInfo, int state, byte[] userData, int destinationType, int cause, CCNParticipantInfo[] parties, string bridgeId, string bridgeName, string bridgePartition)
		{
			CallImpl call = getCall(ccnCall);
			JTAPICCNParticipantInfo[] participants = parties == null || parties.Length == 0 ? null : I(parties);
			JTAPICallInfo info = new JTAPICallInfo(callInfo, provider);
			call.cqh.initializeCallState(ccnCall, address, info, state, userData, destinationType, 135, participants, participants != null, callInfo.getReason(), bridgeId, bridgeName, bridgePartition);
			call.cqh.callStateChanged(ccnCall, state, cause, address, CallManager.eventCause(cause), CallManager.callControlCause(cause), null, -1, info, 0);
		}
	}
}
