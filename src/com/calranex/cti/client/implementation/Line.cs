/*
 * Client-side line object. Open sends a line-open request and, on the answer, records the server's
 * CallManager and line IDs and registers itself in the provider's lines table, after which the
 * event thread passes it line events. Call events are mapped to Call objects kept in the
 * provider's call map under a handle built from those IDs; the Call is updated, and the observer
 * is called if its flag allows. Close reverses this: it tells the server, leaves the table and
 * drops the line's calls from the map.
 */
namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// A line of a device, named by its directory number and partition. A line is restricted in
	/// its own right when made so, or because its device is. Once open, the provider hands it the
	/// line and call events of its handle, and it tells them to its observer.
	/// </summary>
	public class Line : java.lang.Object, ICCNLine
	{
		internal readonly Provider provider;

		private readonly Device device;

		private readonly string name;

		private readonly string partition;

		/// <summary>
		/// Restriction given at creation. It is kept apart from restricted, which setIsRestricted
		/// can change later, so isLineRestricted always reports the starting value.
		/// </summary>
		private readonly bool lineRestricted;

		private readonly bool parkDN;

		private bool restricted;

		/// <summary>
		/// Set by disableReOpen and never cleared.
		/// </summary>
		private bool reOpenDisabled;

		// The observer while the line is open, and the handle the server gave it.
		private ICCNLineEvents observer;

		/// <summary>
		/// callManagerID and lineID are zero until Open succeeds and keep their last values after
		/// Close; every request and call handle of the line uses them.
		/// </summary>
		internal int callManagerID;

		internal int lineID;

		internal Line(Provider provider, Device device, string name, string partition, bool restricted, bool parkDN)
		{
			this.provider = provider;
			this.device = device;
			this.name = name;
			this.partition = partition;
			this.lineRestricted = restricted;
			this.restricted = restricted;
			this.parkDN = parkDN;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual string getPartition()
		{
			return partition;
		}

		/// <summary>
		/// Opens the line for the observer. The lines table stays locked until the line is in it,
		/// so the events the server sends right after its answer find the line.
		/// </summary>
		public virtual void Open(ICCNLineEvents observer)
		{
			// Holding the lock during the blocking request also means that a second Open of the
			// same line waits, then returns at the null check.
			lock (provider.check5)
			{
				if (this.observer != null)
				{
					// Already open: the new observer is ignored and no request is sent.
					return;
				}
				com.calranex.cti.protocol.LineOpenResponse response = (com.calranex.cti.protocol.LineOpenResponse)request(new com.calranex.cti.protocol.LineOpenRequest(provider.nextRequestId(), device.getName(), name, partition), "com.calranex.cti.protocol.LineOpenResponse");
				callManagerID = response.callManagerID;
				lineID = response.lineID;
				// The observer is set before the line enters the table, so handleEvent never sees
				// a freshly opened, registered line with no observer.
				this.observer = observer;
				provider.check5.put(lineID, this);
			}
		}

		/// <summary>Closes the line; its calls are forgotten.</summary>
		public virtual void Close()
		{
			lock (provider.check5)
			{
				if (observer == null)
				{
					return;
				}
				// The close request comes first; if it throws, the line stays in the table with
				// its observer.
				request(new com.calranex.cti.protocol.LineCloseRequest(provider.nextRequestId(), callManagerID, lineID), "com.calranex.cti.protocol.LineCloseResponse");
				provider.check5.remove(lineID);
				observer = null;
				// Each of the line's legs is removed from the provider's call map, and no
				// CallClosed is sent for them.
				java.util.Enumeration calls = EnumerateCalls();
				while (calls.hasMoreElements())
				{
					provider.callMap.removeCall((Call)calls.nextElement());
				}
			}
		}

		public virtual bool isOpen()
		{
			return observer != null;
		}

		public virtual ICCNDevice getDevice()
		{
			return device;
		}

		public virtual java.util.Enumeration EnumerateCalls()
		{
			// Returns a snapshot: the legs are collected under the call map lock, so later
			// additions or removals do not change the enumeration. The scan covers every call of
			// the provider.
			java.util.Vector calls = new java.util.Vector();
			lock (provider.callMap)
			{
				java.util.Enumeration all = provider.callMap.calls();
				while (all.hasMoreElements())
				{
					// A leg belongs to the line when its getLine() is this exact object.
					Call call = (Call)all.nextElement();
					if (call.getLine() == this)
					{
						calls.addElement(call);
					}
				}
			}
			return calls.elements();
		}

		public virtual ICCNCall StartMonitor(CCNCallID monitoredCall, int monitorMode, int toneDirection)
		{
			com.calranex.cti.protocol.LineStartMonitorResponse response = (com.calranex.cti.protocol.LineStartMonitorResponse)request(new com.calranex.cti.protocol.LineStartMonitorRequest(provider.nextRequestId(), callManagerID, lineID, monitoredCall.getCallManagerID(), monitoredCall.getCallID(), monitorMode, toneDirection), "com.calranex.cti.protocol.LineStartMonitorResponse");
			// The server's answer gives the monitoring leg's call number; a leg is created for it
			// on this line if the map has none.
			return getCall(response.callID, true);
		}

		/// <summary>Sends a request about the line or one of its calls and waits for its answer.</summary>
		internal com.calranex.cti.protocol.Response request(com.calranex.cti.protocol.Request request, string responseClass)
		{
			// The request is sent first, and its result is passed to waitUntilReceived together
			// with the response type looked up by name, so the caller blocks until the matching
			// answer arrives.
			return provider.waitUntilReceived(provider.sendRequest(request), Provider.lookupClass(responseClass));
		}

		/// <summary>The line's leg with this number; a new one when create is set and there is none.</summary>
		private Call getCall(int callID, bool create)
		{
			// Lookup and insert happen under one call map lock, so two threads cannot add two Call
			// objects for the same leg.
			lock (provider.callMap)
			{
				// The handle pairs the line's CallManager ID with the call number and with the
				// line's own IDs.
				Call call = provider.getCall(callManagerID, callID, callManagerID, lineID);
				if (call == null && create)
				{
					call = new Call(this, new CCNCallID(callManagerID, callID));
					provider.callMap.addCall(call, new CallHandle(callManagerID, callID, callManagerID, lineID));
				}
				return call;
			}
		}

		/// <summary>The legs with these numbers that the line still has.</summary>
		private ICCNCall[] getCalls(int[] callIDs)
		{
			java.util.Vector calls = new java.util.Vector();
			// A null array gives an empty result. Example: the IDs {7, 9}, where only leg 7
			// exists, give a one-element array.
			for (int i = 0; callIDs != null && i < callIDs.Length; i++)
			{
				Call call = getCall(callIDs[i], false);
				if (call != null)
				{
					calls.addElement(call);
				}
			}
			ICCNCall[] result = new ICCNCall[calls.size()];
			calls.copyInto(result);
			return result;
		}

		/// <summary>
		/// Uses the line's CallManager ID; the event supplies only the call number.
		/// </summary>
		private CCNGlobalCallID globalCallID(int callID)
		{
			return new CCNGlobalCallID(callManagerID, callID);
		}

		private static CCNParticipantInfo participant(com.calranex.cti.protocol.ParticipantInfo info)
		{
			if (info == null)
			{
				return null;
			}
			CCNParticipantInfo participant = new CCNParticipantInfo();
			participant.modifiedNumber = info.modifiedNumber;
			participant.number = info.number;
			participant.name = info.name;
			participant.numberPI = info.numberPI;
			participant.namePI = info.namePI;
			participant.endpointType = info.endpointType;
			participant.partition = info.partition;
			participant.state = info.state;
			participant.unicodeName = info.unicodeName;
			participant.locale = info.locale;
			// The DN info is always built, reusing the participant's partition.
			participant.partyDnInfo = new CCNPartyDnInfo(info.partition, info.voiceMailBox, info.numberType, null);
			// Call number 0 means no leg: callId stays null, whatever the CallManager ID.
			participant.callId = info.callID == 0 ? null : new CCNCallID(info.callManagerID, info.callID);
			participant.huntMemberDn = info.huntMemberDn;
			participant.huntMemberPartition = info.huntMemberPartition;
			participant.bridgeParticipantID = info.bridgeParticipantID;
			return participant;
		}

		/// <summary>
		/// Tells an event of the line to its observer, on the provider's event thread; call events
		/// first bring the line's leg up to date. Events the observer does not want are dropped.
		/// </summary>
		internal void handleEvent(com.calranex.cti.protocol.LineEvent evt)
		{
			// The observer is read once into a local, so Close clearing the field mid-event cannot
			// cause a null call; events that arrive after Close return here.
			ICCNLineEvents o = observer;
			if (o == null)
			{
				return;
			}
			if (evt is com.calranex.cti.protocol.CallEvent)
			{
				handleCallEvent(o, (com.calranex.cti.protocol.CallEvent)evt);
			}
			else if (evt is com.calranex.cti.protocol.LineInServiceEvent)
			{
				// Service events are passed on without any enabled flag.
				o.LineInService(this);
			}
			else if (evt is com.calranex.cti.protocol.LineExistingCallCompletedEvent)
			{
				if (o.getExistingCallCompletedEnabled())
				{
					o.ExistingCallCompletedEvent(this);
				}
			}
			else if (evt is com.calranex.cti.protocol.LineTransferStartedEvent)
			{
				com.calranex.cti.protocol.LineTransferStartedEvent e = (com.calranex.cti.protocol.LineTransferStartedEvent)evt;
				if (o.getTransferStartedEventEnabled())
				{
					o.LineTransferStartedEvent(this, e.transactionID, e.controllerNumber, e.controllerName, globalCallID(e.survivingCallID), globalCallID(e.otherCallID), e.survivingCallType, e.otherCallType, false, null, 0, e.controllerPartition, e.controllerDeviceName, null, null, new CCNCallID(callManagerID, e.finalControllerCallID), new CCNCallID(callManagerID, e.otherControllerCallID));
				}
			}
			else if (evt is com.calranex.cti.protocol.LineTransferEndedEvent)
			{
				com.calranex.cti.protocol.LineTransferEndedEvent e = (com.calranex.cti.protocol.LineTransferEndedEvent)evt;
				// Success picks the flag: a failed transfer is delivered only when
				// getTransferFailedEventEnabled is true.
				if (e.success ? o.getTransferEndedEventEnabled() : o.getTransferFailedEventEnabled())
				{
					o.LineTransferEndedEvent(this, e.transactionID, e.success, false, getCalls(e.idleCallIDs));
				}
			}
			else if (evt is com.calranex.cti.protocol.LineConferenceStartedEvent)
			{
				com.calranex.cti.protocol.LineConferenceStartedEvent e = (com.calranex.cti.protocol.LineConferenceStartedEvent)evt;
				if (o.getConferenceStartedEventEnabled())
				{
					// One global ID per other call, all on the line's CallManager.
					CCNGlobalCallID[] others = new CCNGlobalCallID[e.otherCallIDs.Length];
					for (int i = 0; i < others.Length; i++)
					{
						others[i] = globalCallID(e.otherCallIDs[i]);
					}
					o.LineConferenceStartedEvent(this, e.transactionID, e.controllerNumber, e.controllerName, globalCallID(e.survivingCallID), others, false, null, 0, e.controllerPartition, e.controllerNumber, e.controllerName, e.survivingCallType, e.otherCallTypes, null, 0, new CCNPartyDnInfo(e.controllerPartition, null, 0, null), e.controllerDeviceName, e.controllerDeviceName, null, null, null, null);
				}
			}
			else if (evt is com.calranex.cti.protocol.LineConferenceEndedEvent)
			{
				com.calranex.cti.protocol.LineConferenceEndedEvent e = (com.calranex.cti.protocol.LineConferenceEndedEvent)evt;
				if (e.success ? o.getConferenceEndedEventEnabled() : o.getConferenceFailedEventEnabled())
				{
					o.LineConferenceEndedEvent(this, e.transactionID, e.success, false, getCalls(e.idleCallIDs), null, null, null, null);
				}
			}
			else if (evt is com.calranex.cti.protocol.LineParkStatusEvent)
			{
				com.calranex.cti.protocol.LineParkStatusEvent e = (com.calranex.cti.protocol.LineParkStatusEvent)evt;
				if (o.getParkStatusEventEnabled())
				{
					o.LineParkStatusEvent(this, globalCallID(e.globalCallID), e.transactionID, e.parkState, e.parkDN, e.parkDNPartition, e.parkedParty, e.parkedPartyPartition, e.isExisting);
				}
			}
		}

		private void handleCallEvent(ICCNLineEvents o, com.calranex.cti.protocol.CallEvent evt)
		{
			// Every call event first finds or creates the leg, so even the first event for an
			// unknown call number gets a Call.
			Call call = getCall(evt.callID, true);
			if (evt is com.calranex.cti.protocol.NewCallEvent)
			{
				com.calranex.cti.protocol.NewCallEvent e = (com.calranex.cti.protocol.NewCallEvent)evt;
				// The leg is updated before the observer is called, so the info the observer is
				// given is read after the update.
				call.update(e);
				// ExistingCallEvent is tested inside the NewCallEvent branch because it is a
				// NewCallEvent; it goes to ExistingCall and never to NewCall.
				if (e is com.calranex.cti.protocol.ExistingCallEvent)
				{
					if (o.getExistingCallEventEnabled())
					{
						o.ExistingCall(call, call.getCallInfo(), e.state, e.userData, 0, e.farEndpointCallManagerID, e.farEndpointType, ((com.calranex.cti.protocol.ExistingCallEvent)e).cause, null, null, 0, false, false, false, null, null, false, 0, null);
					}
				}
				else if (o.getNewCallEventEnabled())
				{
					o.NewCall(call, call.getCallInfo(), e.state, e.userData, 0, e.farEndpointCallManagerID, e.farEndpointType, null, 0);
				}
			}
			else if (evt is com.calranex.cti.protocol.CallStateChangedEvent)
			{
				com.calranex.cti.protocol.CallStateChangedEvent e = (com.calranex.cti.protocol.CallStateChangedEvent)evt;
				// The state comes from the event and replaces the call's.
				call.update(e.info, e.state);
				if (o.getCallStateChangedEnabled())
				{
					o.CallStateChanged(call, call.getCallInfo(), e.state, e.cause, e.fwdDestination, null, 0, 0);
				}
			}
			else if (evt is com.calranex.cti.protocol.CallPartyInfoChangedEvent)
			{
				com.calranex.cti.protocol.CallPartyInfoChangedEvent e = (com.calranex.cti.protocol.CallPartyInfoChangedEvent)evt;
				// The party details change, but the state is kept by passing the call's current
				// state back in.
				call.update(e.info, call.getState());
				if (o.getCallPartyInfoChangedEnabled())
				{
					o.CallPartyInfoChanged(call, call.getCallInfo(), e.callingPartyChanged, e.calledPartyChanged, e.farEndpointType);
				}
			}
			else if (evt is com.calranex.cti.protocol.CallGlobalCallIDChangedEvent)
			{
				com.calranex.cti.protocol.CallGlobalCallIDChangedEvent e = (com.calranex.cti.protocol.CallGlobalCallIDChangedEvent)evt;
				// The old ID is read before setGlobalCallID replaces it.
				CCNGlobalCallID old = call.getGlobalCallID();
				call.setGlobalCallID(new CCNGlobalCallID(e.globalCallManagerID, e.globalCallID));
				call.update(e.info, call.getState());
				if (o.getGlobalCallIDChangedEnabled())
				{
					o.GlobalCallIDChanged(call, call.getCallInfo(), old, call.getGlobalCallID());
				}
			}
			else if (evt is com.calranex.cti.protocol.ConferenceStateChangedEvent)
			{
				com.calranex.cti.protocol.ConferenceStateChangedEvent e = (com.calranex.cti.protocol.ConferenceStateChangedEvent)evt;
				// A null party list becomes an empty array.
				CCNParticipantInfo[] others = new CCNParticipantInfo[e.otherParties == null ? 0 : e.otherParties.Length];
				for (int i = 0; i < others.Length; i++)
				{
					others[i] = participant(e.otherParties[i]);
				}
				o.ConferenceStateChanged(call, e.conferenceStateChangedID, new CCNGlobalCallID(e.globalCallManagerID, e.globalCallID), e.modifyStatus, participant(e.changedParty), others, participant(e.controller), e.reason, getCalls(e.idleCallIDs), participant(e.controller), null, null, null, false, null);
			}
			else if (evt is com.calranex.cti.protocol.CallMonitoringStartedEvent)
			{
				com.calranex.cti.protocol.CallMonitoringStartedEvent e = (com.calranex.cti.protocol.CallMonitoringStartedEvent)evt;
				if (o.getCallMonitoringStartedEventEnabled())
				{
					o.CallMonitoringStartedEvent(call, e.monitorMode, e.toneDirection);
				}
			}
			else if (evt is com.calranex.cti.protocol.CallMonitoringEndedEvent)
			{
				com.calranex.cti.protocol.CallMonitoringEndedEvent e = (com.calranex.cti.protocol.CallMonitoringEndedEvent)evt;
				if (o.getCallMonitoringEndedEventEnabled())
				{
					o.CallMonitoringEndedEvent(call, e.monitorMode, e.cause, 0, e.toneDirection);
				}
			}
			else if (evt is com.calranex.cti.protocol.CallClosedEvent)
			{
				// The leg leaves the call map before the observer runs; its IDs are still read
				// from the Call object for the callback.
				provider.callMap.removeCall(call);
				o.CallClosed(call, call.getCallID(), call.getGlobalCallID(), ((com.calranex.cti.protocol.CallClosedEvent)evt).reason);
			}
		}

		public virtual bool isRestricted()
		{
			return restricted;
		}

		public virtual void setIsRestricted(bool restricted)
		{
			// Changes only restricted; lineRestricted keeps its value from construction.
			this.restricted = restricted;
		}

		public virtual bool isLineRestricted()
		{
			return lineRestricted;
		}

		/// <summary>The line is not opened again after a failover.</summary>
		public virtual void disableReOpen()
		{
			reOpenDisabled = true;
		}

		public override string toString()
		{
			// Example: name 1001 and partition Internal give 1001:Internal.
			return new java.lang.StringBuffer().append(name).append(":").append(partition).toString();
		}
	}
}
