using com.calranex.cti.client;
using javax.telephony;
using javax.telephony.events;

namespace com.calranex.jtapi
{
	/// <summary>
	/// The engine's tables and the members the other parts call: moving connections and terminal
	/// connections to the states a CTI call state gives them (with their events), making up the
	/// states of parties whose lines are not observed, the call's party info, and delivering the
	/// queued events with the batch's meta code.
	/// </summary>
	public sealed partial class CallManager
	{
		internal readonly ProviderImpl crq;

		private readonly CallImpl crr;

		private readonly object crs;

		private readonly CallFactory cse;

		/// <summary>address to connection, for observed addresses.</summary>
		internal readonly java.util.Hashtable crt;

		/// <summary>connection to address, for parties whose lines are not observed.</summary>
		internal readonly java.util.Hashtable cru;

		/// <summary>device name + address name to terminal connection.</summary>
		private readonly java.util.Hashtable crv;

		/// <summary>The events queued for the next delivery.</summary>
		private EventVector crw;

		/// <summary>The meta code of the next delivery.</summary>
		private int crx;

		private bool cry;

		private TransferManager crz;

		private bool B;

		/// <summary>The last conference event sequence handled.</summary>
		private int D;

		private bool csa;

		private ConferenceManager csb;

		private bool csc;

		private bool csd;

		private bool csf;

		private bool csi;

		/// <summary>The other parties of a conference (csg) and their CTI call states (csh).</summary>
		private AddressImpl[] csg;

		private int[] csh;

		/// <summary>A connection's core state and call-control state for each CTI call state of a party.</summary>
		private static readonly int[][] PARTY_STATES = { new int[] { 1, 52, 89 }, new int[] { 2, 49, 81 }, new int[] { 3, 50, 83 }, new int[] { 6, 51, 88 }, new int[] { 8, 51, 88 }, new int[] { 9, 51, 88 }, new int[] { 15, 54, 91 }, new int[] { 17, 49, 86 } };

		/// <summary>The terminal connection's key in crv.</summary>
		private static string terminalConnectionKey(ICCNCall call, AddressImpl address)
		{
			return new java.lang.StringBuffer().append(call.getDeviceName()).append(address.getName()).toString();
		}

		/// <summary>
		/// Moves the address's terminal connection to the core state (64-69), making it first if the
		/// address has none and the phone of the CTI call is the provider's; queues its events.
		/// A dropped terminal connection leaves its terminal and connection. Returns it, or null.
		/// </summary>
		private TerminalConnectionImpl setTerminalConnectionState(AddressImpl address, ICCNCall call, int state, int cause, int metaCode, ConnectionImpl connection, TerminalConnectionImpl terminalConnection, int reason)
		{
			if (connection == null)
			{
				connection = (ConnectionImpl)crt.get(address);
			}
			if (connection == null)
			{
				return terminalConnection;
			}
			if (terminalConnection == null)
			{
				TerminalImpl terminal = crq.Z(call.getDeviceName());
				if (terminal == null || state == 68)
				{
					return null;
				}
				terminalConnection = new TerminalConnectionImpl(connection, terminal, call);
				crv.put(terminalConnectionKey(call, address), terminalConnection);
				crw.addElement(new TermConnCreatedEvImpl(terminalConnection, cause, metaCode, getCallPresentable(reason)));
			}
			if (terminalConnection.dcy != state)
			{
				terminalConnection.dcy = state;
				EvImpl ev = terminalConnectionEvent(terminalConnection, cause, metaCode, reason);
				if (ev != null)
				{
					crw.addElement(ev);
				}
				if (state == 68)
				{
					terminalConnection.remove();
					crv.remove(terminalConnectionKey(call, address));
				}
			}
			return terminalConnection;
		}

		/// <summary>Sets the terminal connection's (or the address's) call-control state (96-103).</summary>
		private void ctiDebugTrace(AddressImpl address, ICCNCall call, int state, int cause, int metaCode, int callControlCause, ConnectionImpl connection, TerminalConnectionImpl terminalConnection, int reason)
		{
			if (terminalConnection == null)
			{
				terminalConnection = (TerminalConnectionImpl)crv.get(terminalConnectionKey(call, address));
			}
			if (terminalConnection == null)
			{
				return;
			}
			terminalConnection.setCallControlState(state);
			if (crq.jtapiImplDebugTraceEnabled())
			{
				crq.jtapiImplDebugTrace(new java.lang.StringBuffer().append("{").append(crr).append("} ").append(terminalConnection).append(" callControlState=").append(state).append(" cause=").append(JTAPIDecoder.getCallCtlCause(callControlCause)).toString());
			}
		}

		/// <summary>
		/// Moves the connection (or the address's) to the core state (48-54) and queues its event; a
		/// disconnected or failed connection leaves its call, its address and the engine's tables, and
		/// wakes its waiter.
		/// </summary>
		private void setConnectionState(ICCNCall call, AddressImpl address, int presentation, int state, int cause, int metaCode, ConnectionImpl connection, int reason)
		{
			if (connection == null)
			{
				connection = (ConnectionImpl)crt.get(address);
			}
			if (connection == null || !connection.setState(state))
			{
				return;
			}
			EvImpl ev = connectionEvent(connection, cause, metaCode, reason);
			if (ev != null)
			{
				crw.addElement(ev);
			}
			if (state == 52 || state == 53)
			{
				crr.C(connection.getAddress(), connection.I(), !connection.I());
				if (connection.cyn != null)
				{
					connection.cyn.set();
				}
			}
			if (crq.jtapiImplDebugTraceEnabled())
			{
				crq.jtapiImplDebugTrace(new java.lang.StringBuffer().append("{").append(crr).append("} ").append(connection).append(" state=").append(state).append(" cause=").append(JTAPIDecoder.getCause(cause)).toString());
			}
		}

		/// <summary>Sets the connection's (or the address's) call-control state (80-91).</summary>
		private void contains(ICCNCall call, AddressImpl address, int state, int cause, int metaCode, int callControlCause, ConnectionImpl connection, int reason)
		{
			if (connection == null)
			{
				connection = (ConnectionImpl)crt.get(address);
			}
			if (connection != null)
			{
				connection.setCallControlState(state);
			}
		}

		/// <summary>
		/// Makes up the state of parties whose lines are not observed from the CTI call state the
		/// observed line reports for them: the address's connection, or (address null) every such
		/// connection still in the call.
		/// </summary>
		private void addConnection(AddressImpl address, int count, ICCNCall call, int ctiState, int cause, int metaCode, int callControlCause, int reason)
		{
			int[] states = null;
			for (int i = 0; i < PARTY_STATES.Length; i++)
			{
				if (PARTY_STATES[i][0] == ctiState)
				{
					states = PARTY_STATES[i];
				}
			}
			if (states == null)
			{
				return;
			}
			java.util.Enumeration connections = cru.keys();
			while (connections.hasMoreElements())
			{
				ConnectionImpl connection = (ConnectionImpl)connections.nextElement();
				if ((address == null || java.lang.Object.instancehelper_equals(connection.getAddress(), address)) && connection.getState() != 52 && connection.getState() != 53)
				{
					setConnectionState(call, (AddressImpl)connection.getAddress(), 2, states[1], cause, metaCode, connection, reason);
					contains(call, (AddressImpl)connection.getAddress(), states[2], cause, metaCode, callControlCause, connection, reason);
				}
			}
		}

		/// <summary>2 when the address's number may be shown, 3 when it is restricted.</summary>
		private int partyPresentation(JTAPICallInfo callInfo, AddressImpl address)
		{
			bool presentable = isCallingParty(address, null, callInfo) ? callInfo.getCallingPartyPi() : callInfo.getCalledPartyPi();
			return presentable ? 2 : 3;
		}

		/// <summary>Binds the CTI call to the address's connection and terminal connection.</summary>
		private void bindCCNCall(AddressImpl address, ConnectionImpl connection, TerminalConnectionImpl terminalConnection, ICCNCall call)
		{
			if (connection != null)
			{
				connection.I(call);
			}
			if (terminalConnection != null)
			{
				terminalConnection.Z(call);
			}
			crr.putCCNCall(address, call);
		}

		/// <summary>Whether the address is the calling party of the call (its line originated it).</summary>
		private bool isCallingParty(AddressImpl address, ICCNCall call, JTAPICallInfo callInfo)
		{
			return java.lang.String.instancehelper_equals(address.getName(), callInfo.getCallingParty()) && getCallPtyInfoChg(address.getPartition(), callInfo.getCallingPartyPartition());
		}

		/// <summary>The address of the number in the partition, null for no number; a party outside the provider is recorded with the call.</summary>
		internal AddressImpl partyAddress(string number, string partition, int type)
		{
			if (number == null || java.lang.String.instancehelper_length(number) == 0)
			{
				return null;
			}
			AddressImpl address = crq.Z(number, partition, type);
			if (address is ExtraProviderAddress)
			{
				crr.insertExternalAddress((ExtraProviderAddress)address);
			}
			return address;
		}

		internal JTAPICallInfo callInfoOf(ICCNCall call)
		{
			return new JTAPICallInfo(call.getCallInfo(), crq);
		}

		/// <summary>Records the party that last redirected the call.</summary>
		private void updateLastRedirectedAddress(JTAPICallInfo callInfo)
		{
			string party = callInfo.getLastRedirectedParty();
			if (party != null && java.lang.String.instancehelper_length(party) > 0)
			{
				crr.setLastRedirectedAddress(partyAddress(party, callInfo.getLastRedirectedPartyPartition(), 1, callInfo.getLastRedirectedPartyName()));
			}
		}

		/// <summary>Takes the called party's display names from the call info.</summary>
		private void updateCalledPartyDisplayNames(JTAPICallInfo callInfo)
		{
			crr.Z(callInfo.getCalledPartyName());
			crr.setCurrentCalledPartyUnicodeDisplayName(callInfo.getCurrentCalledPartyUnicodeDisplayName());
			crr.setCurrentCalledPartyUnicodeDisplayNamelocale(callInfo.getCurrentCalledPartyUnicodeDisplayNamelocale());
		}

		/// <summary>Updates the call's current parties from the call info the address's line reports.</summary>
		private void updateCurrentParties(ICCNCall call, JTAPICallInfo callInfo, AddressImpl address)
		{
			updateCurrentCallInfo(callInfo, callInfo.getCallingParty(), callInfo.getCallingPartyName(), callInfo.getCalledParty(), callInfo.getCalledPartyName(), callInfo.getModifiedCallingParty(), callInfo.getModifiedCalledParty(), address, call.getDestinationType(), callInfo.getCallingPartyPartition(), callInfo.getCalledPartyPartition(), callInfo.getCallingPartyPartition(), callInfo.getCalledPartyPartition(), callInfo.getGlobalizedCallingParty(), isCallingParty(address, call, callInfo));
		}

		/// <summary>Makes up the states of a conference's other parties from their CTI call states.</summary>
		private void setConferencePartyStates(ICCNCall call, int cause, int metaCode, int callControlCause, int reason)
		{
			for (int i = 0; i < csg.Length && csg[i] != null; i++)
			{
				if (!csg[i].I())
				{
					addConnection(csg[i], 1, call, csh[i], cause, metaCode, callControlCause, reason);
				}
			}
		}

		/// <summary>Delivers the queued events.</summary>
		internal void deliverEvents()
		{
			deliverQueuedEvents();
		}

		/// <summary>
		/// Once no connection is left in the call, the call becomes invalid: its observers get
		/// CallInvalidEv, then CallObservationEndedEv, and the provider forgets it.
		/// </summary>
		private void invalidateIfEmpty()
		{
			if (crr.cqe == Call.__Fields.INVALID || crr.getConnections().Length > 0)
			{
				return;
			}
			crr.cqe = Call.__Fields.INVALID;
			crw.addElement(new CallInvalidEvImpl(crr, 100, 132, 0));
			crx = 132;
			deliverQueuedEvents();
			crr.endObservation();
			cse.Z(crr);
		}

		/// <summary>The reason an event carries for the CTI call reason: the CTI call reason itself.</summary>
		internal static int getCallPresentable(int reason)
		{
			return reason;
		}

		/// <summary>Whether two partitions are the same; no partition and an empty one are the same.</summary>
		internal static bool getCallPtyInfoChg(string partition1, string partition2)
		{
			return java.lang.String.instancehelper_equals(partition1 == null ? "" : partition1, partition2 == null ? "" : partition2);
		}

		/// <summary>The prefix code of a party's display name ("CODE#name"), or null when it has none.</summary>
		internal static string displayNameCode(string name)
		{
			int end = name == null ? -1 : name.IndexOf('#');
			return end <= 0 ? null : name.Substring(0, end);
		}

		/// <summary>Whether the name is a conference chain bridge's.</summary>
		internal static bool isConferenceChainBridge(string name)
		{
			return name != null && java.lang.String.instancehelper_startsWith(name, "cbn");
		}

		/// <summary>A snapshot starts a new meta event at its head when asked.</summary>
		private void startMetaEvent(object head, int snapshotFlag)
		{
			if (head is EvImpl && snapshotFlag != 0)
			{
				((EvImpl)head).I();
			}
		}

		/// <summary>The event of the connection's core state, null for IDLE.</summary>
		private EvImpl connectionEvent(ConnectionImpl connection, int cause, int metaCode, int reason)
		{
			reason = getCallPresentable(reason);
			switch (connection.getState())
			{
				case 49:
					return new ConnInProgressEvImpl(connection, cause, metaCode, reason);
				case 50:
					return new ConnAlertingEvImpl(connection, cause, metaCode, reason);
				case 51:
					return new ConnConnectedEvImpl(connection, cause, metaCode, reason);
				case 52:
					return new ConnDisconnectedEvImpl(connection, cause, metaCode, reason);
				case 53:
					return new ConnFailedEvImpl(connection, cause, metaCode, reason);
				case 54:
					return new ConnUnknownEvImpl(connection, cause, metaCode, reason);
			}
			return null;
		}

		/// <summary>
		/// The call-control event of the connection's state: none, since call-control events go to
		/// call-control observers, which this provider does not serve.
		/// </summary>
		private EvImpl connectionCallControlEvent(ConnectionImpl connection, int cause, int metaCode, int callControlCause, int reason)
		{
			return null;
		}

		/// <summary>The event of the terminal connection's core state, null for IDLE.</summary>
		private EvImpl terminalConnectionEvent(TerminalConnectionImpl terminalConnection, int cause, int metaCode, int reason)
		{
			reason = getCallPresentable(reason);
			switch (terminalConnection.getState())
			{
				case 65:
					return new TermConnRingingEvImpl(terminalConnection, cause, metaCode, reason);
				case 66:
					return new TermConnPassiveEvImpl(terminalConnection, cause, metaCode, reason);
				case 67:
					return new TermConnActiveEvImpl(terminalConnection, cause, metaCode, reason);
				case 68:
					return new TermConnDroppedEvImpl(terminalConnection, cause, metaCode, reason);
				case 69:
					return new TermConnUnknownEvImpl(terminalConnection, cause, metaCode, reason);
			}
			return null;
		}

		/// <summary>The call-control event of the terminal connection's state: none, as for connections.</summary>
		private EvImpl terminalConnectionCallControlEvent(TerminalConnectionImpl terminalConnection, int cause, int metaCode, int callControlCause, int reason)
		{
			return null;
		}

		/// <summary>Records the CTI call as the address's call in this call.</summary>
		private void recordCCNCall(ICCNCall call, AddressImpl address, int origin)
		{
			crr.putCCNCall(address, call);
		}

		/// <summary>Sets the call's state (ACTIVE) and queues CallActiveEv.</summary>
		private void setCallActive(CallImpl call, int state, int cause, int metaCode, int reason)
		{
			call.cqe = state;
			crw.addElement(new CallActiveEvImpl(call, cause, metaCode, getCallPresentable(reason)));
		}

		/// <summary>
		/// Delivers the events, in order, as one batch of the meta code to the call's observers; the
		/// first starts the meta event. Events the provider does not deliver (null) are left out.
		/// </summary>
		private void deliver(EventVector events, int metaCode)
		{
			java.util.ArrayList batch = new java.util.ArrayList();
			java.util.Enumeration elements = events.elements();
			while (elements.hasMoreElements())
			{
				EvImpl ev = elements.nextElement() as EvImpl;
				if (ev != null)
				{
					ev.setMetaCode(metaCode);
					batch.add(ev);
				}
			}
			if (batch.isEmpty())
			{
				return;
			}
			CallEv[] delivered = (CallEv[])batch.toArray(new CallEv[0]);
			((EvImpl)delivered[0]).I();
			if (crq.jtapiDebugTraceEnabled())
			{
				java.lang.StringBuffer names = new java.lang.StringBuffer();
				for (int i = 0; i < delivered.Length; i++)
				{
					names.append(' ').append(delivered[i]);
				}
				crq.jtapiDebugTrace(new java.lang.StringBuffer().append("{").append(crr).append("} delivering ").append(JTAPIDecoder.getMetaCode(metaCode)).append(":").append(names.toString()).toString());
			}
			crr.deliver(delivered);
		}

		/// <summary>Traces the call's current parties.</summary>
		private void traceCurrentParties()
		{
			if (crq.jtapiImplDebugTraceEnabled())
			{
				crq.jtapiImplDebugTrace(new java.lang.StringBuffer().append("{").append(crr).append("} CallManager.updateCurrentCallInfo: calling=").append(crr.getCurrentCallingAddress()).append(" called=").append(crr.getCurrentCalledAddress()).toString());
			}
		}

		/// <summary>A party's multimedia capability: the reported one when the bit mask names any, else the one known.</summary>
		private object multiMediaCapability(int bitMask, int videoCapability, int telepresenceInfo, int screenCount, object known)
		{
			return bitMask == 0 ? known : new CCNMultiMediaCapabilityInfo(videoCapability, telepresenceInfo, screenCount);
		}

		/// <summary>The party that redirected the call to the called party: the call's called address when it was another.</summary>
		private AddressImpl previousCalledAddress(string callingParty, string calledParty, int type, string callingPartition, string calledPartition)
		{
			AddressImpl previous = (AddressImpl)crr.getCurrentCalledAddress();
			if (previous == null || (java.lang.String.instancehelper_equals(previous.getName(), calledParty) && getCallPtyInfoChg(previous.getPartition(), calledPartition)))
			{
				return null;
			}
			return previous;
		}

		private ConnectionImpl observedConnection(AddressImpl address)
		{
			return address == null ? null : (ConnectionImpl)crt.get(address);
		}
	}
}
