/*
 * Coordinates one transfer transaction, identified by transactionID, across a consult call and a
 * final call. It turns per-line transfer-started and transfer-ended notifications, conference
 * state changes and idle events into a CalranexTransferStartEvImpl and a CalranexTransferEndEvImpl
 * for the calls' observers. transferStartedEvent or conferenceStateChanged picks the two calls and
 * the controller, registers this manager on both calls and sets two counters: txStartEndCount, the
 * transfer-ended notifications still awaited, and numOfConfStChgEvForPtyAdd, the party-add
 * conference state changes still awaited, with per-line counts in ccscLineCounts. The event
 * handlers and setTransferEnded lower or set these; once transferEnded is set and both counters
 * are zero, the end event is sent and cleanup detaches the manager from both calls and from its
 * TransferFactory. Conference-chain transfers send neither event and finish by calling set() on
 * each call's cql before cleanup.
 */
using System;

using javax.telephony;
using com.calranex.cti.client;
using com.calranex.cti.util;
using java.util;

namespace com.calranex.jtapi
{
	/// <summary>
	/// The manager's work for its transaction ends when a completion check calls cleanup, which
	/// hands transactionID back to transferFactory.Z.
	/// </summary>
	[IKVM.Attributes.SourceFile("CTQF")]
	public sealed class TransferManager : java.lang.Object
	{
		internal ProviderImpl provider;
		internal CallFactory callFactory;
		internal TransferFactory transferFactory;
		/// <summary>
		/// Transfer-ended notifications, or idle events on expected lines, still awaited before the
		/// transfer can complete; transferEndedEvent and handleIdleEventForTxCount decrement it but
		/// never below zero.
		/// </summary>
		internal int txStartEndCount;
		internal int transactionID;
		internal bool callPtyInfoChg;
		/// <summary>
		/// Party-add conference state changes still awaited; it starts at -1, which
		/// transferStartedEvent reads as not yet counted, and every completion check needs it at
		/// exactly 0.
		/// </summary>
		internal int numOfConfStChgEvForPtyAdd;
		/// <summary>
		/// Set by setTransferEnded, or by transferStartedEvent when no party-add events remain; the
		/// end event needs this plus both counters at zero.
		/// </summary>
		internal bool transferEnded;
		/// <summary>
		/// Guards the setup branches of conferenceStateChanged and transferStartedEvent so they run
		/// once; set by sendTransferStartEvent or by the conference-chain branches.
		/// </summary>
		internal bool transferStarted;
		internal CallImpl consultCall;
		internal CallImpl finalCall;
		/// <summary>
		/// Terminal connections of the controller's connection in the final call; EnumerateCalls
		/// picks transferControllerConnection from them.
		/// </summary>
		internal javax.telephony.TerminalConnection[] transferController;
		internal javax.telephony.TerminalConnection transferControllerConnection;
		internal AddressImpl transferControllerAddress;
		/// <summary>
		/// Observer proxies gathered from both calls' cqg keys when the start event is sent; the
		/// end event is delivered to them, and those no longer in the final call's proxy map then
		/// get sendObservationEnded.
		/// </summary>
		internal com.calranex.cti.util.VectorLight observers;
		internal bool outboundHold;
		internal TerminalImpl transferControllerTerminal;
		/// <summary>
		/// Consult-call connection IDs keyed by address, filled by setConnectionIDs and set to null
		/// once the end event is built.
		/// </summary>
		internal java.util.Hashtable transferredConnIDs;
		internal bool callNoLongerObservable;
		internal bool transferFailed;
		internal bool conferenceChain;
		internal int finalCallType;
		internal int consultCallType;
		/// <summary>
		/// Per-line count of pending party-add events; the sum of its values becomes
		/// numOfConfStChgEvForPtyAdd, and entries whose count reaches zero are removed.
		/// </summary>
		internal java.util.Hashtable ccscLineCounts;
		/// <summary>
		/// Lines on which a transfer-ended notification is expected, gathered from the CCN calls of
		/// both calls.
		/// </summary>
		internal com.calranex.cti.util.VectorLight expectedTxEndLines;
		/// <summary>
		/// Lines that have reported transfer started; handleIdleEventForTxCount only discounts an
		/// expected line that is not in this list.
		/// </summary>
		internal com.calranex.cti.util.VectorLight actualTxEndLines;
		internal string controllerDeviceName;
		internal com.calranex.cti.client.CCNCallID finalCallID;
		internal com.calranex.cti.client.CCNCallID consultCallID;
		private readonly object transferTimerLock;
		/// <summary>
		/// Started by sendTransferStartEvent when hunt connections are present; cleanup calls set()
		/// on its ended handle.
		/// </summary>
		private TransferTimer transferTimer;
		/// <summary>
		/// Cleared when hunt connections are present at start, which suppresses building both the
		/// start and the end event.
		/// </summary>
		internal bool eventsEnabled;
		/// <summary>
		/// Final call's global ID, saved when the final call was missing and hunt connections were
		/// present; transferEndedEvent looks the final call up again from it.
		/// </summary>
		internal com.calranex.cti.client.CCNGlobalCallID pendingFinalGlobalCallID;
		
		/// <summary>
		/// Handles a conference state change on one of the transfer's calls. Before the transfer
		/// has started it either records the controller and counts the party-add events to wait for
		/// (confState 2), or decides between a conference chain, waiting for one transfer-ended
		/// notification, and sending the start event at once (other states). It then discounts a
		/// party-add event for confState 1 and runs both completion checks.
		/// </summary>
		internal void conferenceStateChanged(com.calranex.cti.client.ICCNCall ccnCall, AddressImpl address, int txID, com.calranex.cti.client.CCNGlobalCallID globalCallID, int confState, JTAPICCNParticipantInfo participant, JTAPICCNParticipantInfo[] participants, JTAPICCNParticipantInfo primaryParticipant, int participantCount)
		{
			provider.jtapiImplDebugTrace("TransferManager.ConferenceStateChangedEv: Processing the event");
			if (!(this.transferStarted))
			{
				// The final call is looked up by this event's global call ID, replacing any
				// earlier value.
				this.finalCall = callFactory.C(ccnCall.getGlobalCallID());
				if (confState == 2)
				{
					if (this.finalCall == null)
					{
						provider.jtapiImplDebugTrace("TransferManager.ConferenceStateChangedEv: FinalCall is null, possible Error !!");
						return;
					}
					// The reporting participant is taken as the transfer controller; its terminal
					// and its terminal connections are then looked up in the final call.
					this.transferControllerAddress = this.finalCall.cqh.partyAddress(participant.number, participant.partition, (int) 1);
					com.calranex.cti.client.ICCNCall tmpFinalCallControllerCalranexCall = this.finalCall.Z(this.transferControllerAddress);
					if (tmpFinalCallControllerCalranexCall != null)
						this.transferControllerTerminal = provider.Z(tmpFinalCallControllerCalranexCall.getDeviceName());
					else
						provider.jtapiImplDebugTrace("TransferManager: Controller CCNCall in FinalCall is null, possible Error !!");
					ConnectionImpl tmpFinalCallController = (ConnectionImpl)this.finalCall.C(this.transferControllerAddress);
					if (tmpFinalCallController != null)
						this.transferController = (javax.telephony.TerminalConnection[]) tmpFinalCallController.getTerminalConnections();
					else
						provider.jtapiImplDebugTrace("TransferManager: Controller Connnection in FinalCall is null, possible Error !!");
					// Registers this manager on the final call through cqh.setTransfer and I();
					// cleanup reverses both with false and null.
					this.finalCall.cqh.setTransfer(true, this);
					this.finalCall.I(this);
					// Sums the expected party-add events over every final-call address whose I()
					// is true: each line from K() gets one count in ccscLineCounts and H() adds to
					// the total. Example: two such addresses with H() of 1 and 2 give
					// numOfConfStChgEvForPtyAdd = 3.
					int ccscCount = 0;
					AddressImpl[] addressImplArray = this.finalCall.A();
					int p = 0;
					while (true)
					{
						if (addressImplArray != null && p < addressImplArray.Length)
						{
							if (addressImplArray[p] != null && addressImplArray[p].I())
							{
								IntraProviderAddress intraProviderAddress = (IntraProviderAddress) addressImplArray[p];
								com.calranex.cti.util.Iterator enumerateLinesEnumerator = intraProviderAddress.K();
								while (true)
								{
									if (!enumerateLinesEnumerator.hasMoreElements())
									{
										break;
									}
									com.calranex.cti.client.ICCNLine line = (com.calranex.cti.client.ICCNLine) enumerateLinesEnumerator.nextElement();
									this.addLineToHash(line, this.ccscLineCounts, 1);
								}
                                ccscCount = ccscCount + intraProviderAddress.H();
							}
							p++;
							continue;
						}

						break;
					}

					// Overwrites any earlier value, including the initial -1.
					this.numOfConfStChgEvForPtyAdd = ccscCount;
				}
				else
				{
					// The participant's address is resolved through whichever call is known,
					// preferring the final call.
					AddressImpl participantAddress = null;
					if (this.finalCall != null)
					{
                        participantAddress = this.finalCall.cqh.partyAddress(participant.number, participant.partition, 1);
					}
					else
					{
						if (this.consultCall != null)
						{
                            participantAddress = this.consultCall.cqh.partyAddress(participant.number, participant.partition, 1);
						}
					}

                    // A participant number starting with "cbn" marks a conference chain: the
                    // transfer counts as started, no party-add events are awaited and no start
                    // event is sent.
                    if ((participant.number != null) && participant.number.StartsWith("cbn", System.StringComparison.Ordinal))
                    {
                    this.conferenceChain = true;
                    this.transferStarted = true;
                    if (this.finalCall != null)
                    {
                        this.finalCall.cqh.setTransfer(true, this);
                        this.finalCall.I(this);
                    }
                    this.numOfConfStChgEvForPtyAdd = 0;
                    }
                    else
                    {
                     // If the participant or controller address reports I() true, one
                     // transfer-ended notification is still awaited; otherwise the start event
                     // goes out now and none are awaited.
                     if ((participantAddress != null && participantAddress.I()) || (this.transferControllerAddress != null && this.transferControllerAddress.I()))
                    {
                        this.txStartEndCount = 1;
                    }
                    else
                    {
						provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("TransferManager.ConferenceStateChangedEv: Sending TransferStartedEv  TransactioID=").append(this.transactionID).append(" transferEnded=").append(this.transferEnded).append(" txStartEndCount=").append(this.txStartEndCount).append(" numOfConfStChgEvForPtyAdd=").append(this.numOfConfStChgEvForPtyAdd).toString());
						this.sendTransferStartEvent();
                        this.txStartEndCount = 0;
                    }

					// With both line lists empty, handleIdleEventForTxCount ignores idle events
					// until a new transfer-started notification adds a line.
					this.clearExceptedActualTxEnds();
                    }
				}
			}

			// A confState 1 event counts as one party added: the counter drops by one and the
			// event's line loses one count if it has an entry. Example: counter 2 with line L
			// counted 1 becomes counter 1 with L removed.
			if ((confState == 1) && (this.numOfConfStChgEvForPtyAdd > 0))
			{
				if (this.numOfConfStChgEvForPtyAdd > 0)
				{
					this.numOfConfStChgEvForPtyAdd--;
					provider.jtapiImplDebugTrace(new System.Text.StringBuilder().Append("TransferManager.conferenceStateChanged - decrementing numOfConfStChgEvForPtyAdd, is a party as added. numOfConfStChgEvForPtyAdd= ").Append(this.numOfConfStChgEvForPtyAdd).ToString());

					if ((ccnCall != null) && (ccnCall.getLine() != null) && this.ccscLineCounts.containsKey((com.calranex.cti.client.ICCNLine) ccnCall.getLine()))
					{
						this.removeLineFromHash(ccnCall.getLine(), this.ccscLineCounts);
						provider.jtapiImplDebugTrace(new System.Text.StringBuilder().Append("TransferManager.conferenceStateChanged - removing line from hashtable, as a party is added. line= ").Append(ccnCall.getLine()).ToString());
					}
				}
			}

			// Conference-chain completion sends no event; both calls' cql get set() and the
			// manager is cleaned up.
			if (this.isConferenceChain() && (this.numOfConfStChgEvForPtyAdd == 0) && (this.txStartEndCount == 0))
			{

				if (this.finalCall != null)
				{
					if (this.finalCall.cql != null)
					{
						this.finalCall.cql.@set();
					}
					
				}

				if (this.consultCall != null)
				{
					if (this.consultCall.cql != null)
					{
						this.consultCall.cql.@set();
					}
					
				}

				this.cleanup();
			}

			// Normal completion; here the end event reports success, unlike transferEndedEvent,
			// which uses transferFailed.
			if (this.transferEnded && (this.numOfConfStChgEvForPtyAdd == 0) && (this.txStartEndCount == 0))
			{
				this.sendTransferEndEvent(true);
				this.cleanup();
				provider.jtapiImplDebugTrace(new System.Text.StringBuilder().Append("TransferManager.ConferenceStateChangedEv: TransferManger is deleted: TransactionID=").Append(this.transactionID).ToString());
			}
			else
			{
				provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("TransferManager.ConferenceStateChangedEv:  TransactioID=").append(this.transactionID).append(" transferEnded=").append(this.transferEnded).append(" txStartEndCount=").append(this.txStartEndCount).append(" numOfConfStChgEvForPtyAdd=").append(this.numOfConfStChgEvForPtyAdd).toString());
			}
		}
		
		/// <summary>
		/// Handles one line's transfer-started notification. The first one sets up the transaction:
		/// it orders the two calls, detects a conference chain, finds the controller, builds the
		/// lines and counts to wait for, registers on both calls and sends the start event. Later
		/// ones only add their line to actualTxEndLines and, in a conference chain, add one to
		/// txStartEndCount.
		/// </summary>
		public void  transferStartedEvent(AddressCallObserver observer, com.calranex.cti.client.ICCNLine line, int txID, System.String controllerNumber, System.String otherNumber, com.calranex.cti.client.CCNGlobalCallID finalGlobalCallID, com.calranex.cti.client.CCNGlobalCallID consultGlobalCallID, int finalType, int consultType, bool flag, System.String controllerPartition, System.String controllerDevice, com.calranex.cti.client.CCNCallID finalCCNCallID, com.calranex.cti.client.CCNCallID consultCCNCallID)
		{
			// Recorded before any check, so every notification's line counts as actually started.
			this.actualTxEndLines.addElement(line);
			if (!this.transferStarted)
			{
				com.calranex.cti.client.CCNGlobalCallID swapTemp;
				// A reported final type 0 with consult type 1 swaps the roles, so the type-1 call
				// becomes the final call. Example: finalType 0, consultType 1 gives finalCallType
				// 1 and consultCallType 0, with the global and CCN call IDs exchanged as well.
				if (this.swapNeeded(finalType, consultType))
				{
					swapTemp = finalGlobalCallID;
					finalGlobalCallID = consultGlobalCallID;
					consultGlobalCallID = swapTemp;
					this.finalCallType = consultType;
					this.consultCallType = finalType;
					this.finalCallID = consultCCNCallID;
					this.consultCallID = finalCCNCallID;
				}
				else
				{
					this.finalCallType = finalType;
					this.consultCallType = consultType;
					this.finalCallID = finalCCNCallID;
					this.consultCallID = consultCCNCallID;
				}

				this.consultCall = this.callFactory.C(consultGlobalCallID);
				this.finalCall = this.callFactory.C(finalGlobalCallID);
				// The unswapped types are passed here; the type test in isConferenceChainScenario
				// only fires when both are 1, so the order does not change its result.
				this.conferenceChain = this.isConferenceChainScenario(finalType, consultType, this.finalCall, this.consultCall);
				if (this.conferenceChain)
				{
					// In a conference chain each transfer-started notification adds one awaited
					// transfer-ended notification, matching the increment in the else-if branch at
					// the end.
					this.txStartEndCount = this.txStartEndCount + 1;
					this.transferStarted = true;
					this.numOfConfStChgEvForPtyAdd = 0;
					if (this.finalCall != null)
					{
						this.finalCall.cqh.setTransfer(true, this);
						this.finalCall.I(this);
					}

					if (this.consultCall != null)
					{
						this.consultCall.cqh.setTransfer(true, this);
						this.consultCall.I(this);
					}

					this.controllerDeviceName = controllerDevice;
				}
				else
				{
					// Prefers the address of a final-call terminal connection whose terminal name
					// equals controllerDevice, ignoring case, and whose dcy is not 66; otherwise
					// falls back to partyAddress on the controller number and partition.
					AddressImpl controllerAddress = null;
					this.controllerDeviceName = controllerDevice;
					if (this.finalCall != null)
					{
						java.util.Enumeration terminalConnections = this.finalCall.cqh.terminalConnections();
						while (true)
						{
							if ((terminalConnections != null) && terminalConnections.hasMoreElements())
							{
								TerminalConnectionImpl terminalConnection = (TerminalConnectionImpl) terminalConnections.nextElement();
								string terminalName = terminalConnection.getTerminal().getName();
								if ((terminalName != null) && string.Equals(terminalName, controllerDevice, System.StringComparison.OrdinalIgnoreCase))
								{
									if (terminalConnection.dcy != 66)
									{
										controllerAddress = (AddressImpl) terminalConnection.getConnection().getAddress();
										break;
									}
								}

								continue;
							}

							break;
						}
					}

					if (controllerAddress == null)
					{
						if (this.finalCall != null)
						{
							this.transferControllerAddress = this.finalCall.cqh.partyAddress(controllerNumber, controllerPartition, 1);
						}
						else if (this.consultCall != null)
						{
							this.transferControllerAddress = this.consultCall.cqh.partyAddress(controllerNumber, controllerPartition, 1);
						}
					}
					else
					{
						this.transferControllerAddress = controllerAddress;
					}

					// EnumerateCalls must run after transferController is set, since it picks
					// transferControllerConnection from that array.
					if (this.finalCall != null)
					{
						ConnectionImpl controllerConnection = (ConnectionImpl) this.finalCall.C(this.transferControllerAddress);
						if (controllerConnection != null)
						{
							this.transferController = (javax.telephony.TerminalConnection[]) controllerConnection.getTerminalConnections();
						}
						this.EnumerateCalls();
					}
					else
					{
						this.transferController = null;
					}
					// No final call is known yet. Without hunt connections, the consult CCN call
					// at the observer's address briefly gets the final global call ID and is
					// reported through newCall; the final call is then looked up again, flagged
					// with setTempFeatureCallObject(true) if found, and the consult global ID is
					// restored.
					if (this.finalCall == null)
					{
						if (!this.hasHuntConnection())
						{
							AddressImpl observerAddress = observer.getAddress();
							com.calranex.cti.client.ICCNCall consultCCNCall = (this.consultCall == null) ? null : this.consultCall.Z(observerAddress);
							if (consultCCNCall != null)
							{
								consultCCNCall.setGlobalCallID(finalGlobalCallID);

								com.calranex.cti.client.ICCNCallInfo callInfo = consultCCNCall.getCallInfo();
								observer.newCall(consultCCNCall, callInfo, consultCCNCall.getState(), consultCCNCall.getUserData(), consultCCNCall.getDestinationCallManagerID(), consultCCNCall.getDestinationType(), 2);
								this.finalCall = this.callFactory.C(finalGlobalCallID);

								if (this.finalCall != null)
								{
									this.finalCall.setTempFeatureCallObject(true);
								}

								if (this.provider.ctiDebugTraceEnabled())
								{
									this.provider.ctiDebugTrace(new System.Text.StringBuilder().Append("{TransferStartedEvent:received at:C:").Append(observerAddress).Append("|Call:").Append((this.finalCall == null) ? null : this.finalCall.toString(consultCCNCall)).Append("} MAKEUP NewCall [").Append(" state=").Append(com.calranex.cti.client.CTITrace.callState(consultCCNCall.getState())).Append(" cause=").Append("CALLSTATECAUSE.NOERROR").Append(" ]").ToString());
								}

								consultCCNCall.setGlobalCallID(consultGlobalCallID);
							}
							else if (this.provider.jtapiDebugTraceEnabled())
							{
								this.provider.jtapiDebugTrace("Error : FinalCall is null, consult CCNCall is also null");
							}
						}
						else
						{
							// With hunt connections the lookup is deferred; transferEndedEvent
							// retries it with this saved ID.
							this.pendingFinalGlobalCallID = finalGlobalCallID;
						}
					}
					else
					{
						// countUnexpected is 1 while no conference state change has set the
						// counter (it is still negative). Then the lines of final-call CCN calls
						// other than finalCallID each gain a count; otherwise the line of the
						// finalCallID CCN call loses one count and the counter drops by one.
						int countUnexpected = 0;
						if (this.numOfConfStChgEvForPtyAdd < 0)
						{
							countUnexpected = 1;
						}

						AddressImpl[] finalAddresses = this.finalCall.A();
						// Each final-call CCN call, on a connection of this call whose I() is
						// false at an address whose I() is true, adds its line once to
						// expectedTxEndLines.
						for (int a = 0; (finalAddresses != null) && (a < finalAddresses.Length); a++)
						{
							if ((finalAddresses[a] != null) && finalAddresses[a].I())
							{
								javax.telephony.Connection[] finalConnections = finalAddresses[a].getConnections();
								for (int c = 0; (finalConnections != null) && (c < finalConnections.Length); c++)
								{
									if ((finalConnections[c].getCall() != null) && finalConnections[c].getCall().Equals(this.finalCall) && !((ConnectionImpl) finalConnections[c]).I())
                                    {										
										com.calranex.cti.client.ICCNCall[] finalCCNCalls = ((ConnectionImpl) finalConnections[c]).Z();
										for (int k = 0; (finalCCNCalls != null) && (k < finalCCNCalls.Length); k++)
										{
											com.calranex.cti.client.ICCNLine lineToInsert = finalCCNCalls[k].getLine();
											if (!this.expectedTxEndLines.contains(lineToInsert))
											{
												this.expectedTxEndLines.addElement(lineToInsert);
											}
											if (countUnexpected != 0)
											{
												if ((this.finalCallID != null) && !this.finalCallID.equals(finalCCNCalls[k].getCallID()))
												{
													this.addLineToHash(lineToInsert, this.ccscLineCounts, 1);
												}
											}
											else if ((this.finalCallID != null) && this.finalCallID.equals(finalCCNCalls[k].getCallID()))
											{
												this.removeLineFromHash(lineToInsert, this.ccscLineCounts);
                                                this.numOfConfStChgEvForPtyAdd--;
											}
										}
									}
								}
							}
						}
					}

					// Consult-call lines join the expected list the same way, and the line of each
					// CCN call other than consultCallID gains a party-add count.
					if (this.consultCall != null)
					{
						AddressImpl[] consultAddresses = this.consultCall.A();
						for (int a = 0; (consultAddresses != null) && (a < consultAddresses.Length); a++)
						{
							if ((consultAddresses[a] != null) && consultAddresses[a].I())
							{
								javax.telephony.Connection[] consultConnections = consultAddresses[a].getConnections();
								for (int c = 0; (consultConnections != null) && (c < consultConnections.Length); c++)
								{
									if ((consultConnections[c].getCall() != null) && consultConnections[c].getCall().Equals(this.consultCall) && !((ConnectionImpl) consultConnections[c]).I())
                                    {
										com.calranex.cti.client.ICCNCall[] consultCCNCalls = ((ConnectionImpl) consultConnections[c]).Z();
										for (int k = 0; (consultCCNCalls != null) && (k < consultCCNCalls.Length); k++)
										{
											com.calranex.cti.client.ICCNLine lineToInsert = consultCCNCalls[k].getLine();
											if (!this.expectedTxEndLines.contains(lineToInsert))
											{
												this.expectedTxEndLines.addElement(lineToInsert);
											}

											if ((this.consultCallID != null) && !this.consultCallID.equals(consultCCNCalls[k].getCallID()))
											{
												this.addLineToHash(lineToInsert, this.ccscLineCounts, 1);
											}
										}
									}
								}
							}
						}
					}

					// The counter is recomputed as the sum of all per-line counts, so negative
					// entries left by removeLineFromHash lower it. Example: {L1:1, L2:1, L3:-1}
					// gives 1.
					java.util.Enumeration lineCounts = this.ccscLineCounts.elements();
					this.numOfConfStChgEvForPtyAdd = 0;
					while (lineCounts.hasMoreElements())
					{
						java.lang.Integer lineCount = (java.lang.Integer) lineCounts.nextElement();
						this.numOfConfStChgEvForPtyAdd = this.numOfConfStChgEvForPtyAdd + lineCount.intValue();
					}

					// One transfer-ended notification is awaited per distinct expected line.
					this.txStartEndCount = this.expectedTxEndLines.size();

					if (this.provider.jtapiDebugTraceEnabled())
					{
						this.provider.jtapiDebugTrace(new System.Text.StringBuilder().Append(this.ToString()).Append(" txStartEndCount for TM =  ").Append(this.txStartEndCount).Append(" CCSC Count = ").Append(this.numOfConfStChgEvForPtyAdd).ToString());
					}

					// When either call is a conference (type 1) and party-add events remain,
					// txStartEndCount is recounted: one for each call on a line (from K()) of a
					// consult address that equals a CCN call of the consult connection there; with
					// no consult call, one if the controller address reports I() true. The line
					// lists are then cleared.
					if (this.isFinalCallConferenceCall(finalType, consultType) && (this.numOfConfStChgEvForPtyAdd > 0))
					{
						if (this.consultCall != null)
						{
							AddressImpl[] consultAddresses = this.consultCall.A();
							this.txStartEndCount = 0;
							for (int a = 0; (consultAddresses != null) && (a < consultAddresses.Length); a++)
							{
								if ((consultAddresses[a] != null) && consultAddresses[a].I())
								{
									com.calranex.cti.util.Iterator lines = ((IntraProviderAddress) consultAddresses[a]).K();
									while (lines.hasMoreElements())
									{
										com.calranex.cti.client.ICCNLine addressLine = (com.calranex.cti.client.ICCNLine) lines.nextElement();
										java.util.Enumeration lineCalls = addressLine.EnumerateCalls();
										while (lineCalls.hasMoreElements())
										{
											com.calranex.cti.client.ICCNCall lineCall = (com.calranex.cti.client.ICCNCall) lineCalls.nextElement();
											com.calranex.cti.client.ICCNCall[] connectionCalls = ((ConnectionImpl) this.consultCall.C(consultAddresses[a])).Z();
											for (int k = 0; k < connectionCalls.Length; k++)
											{
												if (lineCall.Equals(connectionCalls[k]))
												{
													this.txStartEndCount = this.txStartEndCount + 1;
													break;
												}
											}
										}
									}
								}
							}
						}
						else
						{
							if (this.transferControllerAddress.I())
							{
								this.txStartEndCount = 1;
							}
							else
							{
								this.txStartEndCount = 0;
							}
						}

						this.clearExceptedActualTxEnds();
					}
					else
					{
						// Otherwise no party-add events are awaited and the transfer counts as
						// ended, so only txStartEndCount stands before the end event.
						this.numOfConfStChgEvForPtyAdd = 0;
						this.ccscLineCounts.clear();
						this.transferEnded = true;
					}

					// Both calls are registered only now, after the counts are final.
					if (this.consultCall != null)
					{
						this.consultCall.cqh.setTransfer(true, this);
						this.consultCall.I(this);
					}
					if (this.finalCall != null)
					{
						this.finalCall.cqh.setTransfer(true, this);
						this.finalCall.I(this);
					}

					// An external controller address is inserted into both calls.
					javax.telephony.Address controllerAddressCast = (javax.telephony.Address) this.transferControllerAddress;
					if (controllerAddressCast is ExtraProviderAddress)
					{
						if (this.finalCall != null)
						{
							this.finalCall.insertExternalAddress((ExtraProviderAddress)controllerAddressCast);
						}
						if (this.consultCall != null)
						{
							this.consultCall.insertExternalAddress((ExtraProviderAddress)controllerAddressCast);
						}
					}
					// sendTransferStartEvent sets transferStarted, so this setup branch does not
					// run again.
					this.sendTransferStartEvent();
				}
			}
			else if (this.isConferenceChain())
			{
				// Later notifications in a conference chain each add one awaited transfer-ended
				// notification.
				this.txStartEndCount = this.txStartEndCount + 1;
			}
		}
		
		/// <summary>
		/// Handles one line's transfer-ended notification: the line leaves both lists, any failure
		/// is recorded, one awaited notification is discounted, and the same two completion checks
		/// as in conferenceStateChanged run in the same order.
		/// </summary>
		public void  transferEndedEvent(AddressImpl address, com.calranex.cti.client.ICCNLine line, int txID, bool failed, bool flag, com.calranex.cti.client.ICCNCall[] ccnCalls)
		{
			int failedFlag = failed?1:0;

			// A final call deferred because of hunt connections is looked up now from
			// pendingFinalGlobalCallID.
			if (this.finalCall == null)
			{
				this.finalCall = this.callFactory.C(this.pendingFinalGlobalCallID);
			}
			if (this.actualTxEndLines.contains(line))
			{
				this.actualTxEndLines.removeElement(line);
			}
			if (this.expectedTxEndLines.contains(line))
			{
				this.expectedTxEndLines.removeElement(line);
			}
			// A notification that reports failure sets transferFailed; once set, it stays set.
			this.transferFailed = (this.transferFailed || (failedFlag != 0));
			// The decrement stops at zero, so extra notifications cannot drive the counter
			// negative.
			if (this.txStartEndCount > 0)
			{
				this.txStartEndCount--;
			}

			if (this.isConferenceChain() && (this.numOfConfStChgEvForPtyAdd == 0) && (this.txStartEndCount == 0))
			{
				if (this.finalCall != null)
				{
					if (this.finalCall.cql != null)
					{
						this.finalCall.cql.@set();
					}
					
				}
				if (this.consultCall != null)
				{
					if (this.consultCall.cql != null)
					{
						this.consultCall.cql.@set();
					}
					
				}

				this.cleanup();
			}

			if (this.transferEnded && (this.numOfConfStChgEvForPtyAdd == 0) && (this.txStartEndCount == 0))
			{
				// The end event reports success only if no notification for this transaction
				// reported failure.
				this.sendTransferEndEvent(this.transferFailed?false:true);
				this.cleanup();
				this.provider.jtapiImplDebugTrace(new System.Text.StringBuilder().Append("TransferManager.transferEndedEvent: TransferManger is deleted: TransactioID =").Append(txID).Append("  TransferStatus = ").Append(this.transferFailed ? "TransferFailed" : "TransferSuccessful").ToString());
			}
			else
			{
				this.provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("TransferManager.transferEndedEvent:  TransactioID=").append(txID).append(" transferEnded=").append(this.transferEnded).append(" txStartEndCount=").append(this.txStartEndCount).append(" numOfConfStChgEvForPtyAdd=").append(this.numOfConfStChgEvForPtyAdd).toString());
			}
		}
		
		public CallImpl getConsultCall()
		{
			return this.consultCall;
		}
		
		/// <summary>
		/// Treats an idle CCN call as settling what the transfer still awaited on its line, and
		/// does nothing once both line lists are empty. A line with a party-add count loses one and
		/// lowers numOfConfStChgEvForPtyAdd, but not below zero. A line that was expected but never
		/// reported transfer started leaves the expected list and lowers txStartEndCount, after
		/// which the normal completion check runs.
		/// </summary>
		public void  handleIdleEventForTxCount(com.calranex.cti.client.ICCNCall ccnCall)
		{
			if (!(this.expectedTxEndLines.isEmpty() && this.actualTxEndLines.isEmpty()))
			{
				if (ccnCall != null && (ccnCall.getLine() != null))
				{
					if (this.ccscLineCounts.containsKey((com.calranex.cti.client.ICCNLine) ccnCall.getLine()))
					{
						this.removeLineFromHash(ccnCall.getLine(), this.ccscLineCounts);
                        if (this.numOfConfStChgEvForPtyAdd > 0)
						{
							this.numOfConfStChgEvForPtyAdd--;
							this.provider.jtapiDebugTrace(new System.Text.StringBuilder().Append("Transfer Manager - decremented numOfConfStChgEvForPtyAdd to ").Append(this.numOfConfStChgEvForPtyAdd).ToString());
						}
					}

					if (this.expectedTxEndLines.contains((com.calranex.cti.client.ICCNLine) ccnCall.getLine()) && !this.actualTxEndLines.contains((com.calranex.cti.client.ICCNLine) ccnCall.getLine()))
					{
						this.expectedTxEndLines.removeElement(ccnCall.getLine());
						if (this.txStartEndCount > 0)
						{
							this.txStartEndCount--;
							this.provider.jtapiDebugTrace(new System.Text.StringBuilder().Append("Transfer Manager - decremented txStartEndCount to ").Append(this.txStartEndCount).ToString());
						}

						// The completion check runs only on this expected-line path, not after a
						// party-add count alone is discounted.
						if (this.transferEnded && (this.numOfConfStChgEvForPtyAdd == 0) && (this.txStartEndCount == 0))
						{
							this.sendTransferEndEvent(this.transferFailed?false:true);
							this.cleanup();
							this.provider.jtapiImplDebugTrace(new System.Text.StringBuilder().Append("TransferManager.transferEndedEvent: TransferManger is deleted: TransactioID =").Append(this.transactionID).Append("  TransferStatus = ").Append(this.transferFailed ? "TransferFailed" : "TransferSuccessful").ToString());
						}
						else
						{
							this.provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("TransferManager.transferEndedEvent:  TransactioID=").append(this.transactionID).append(" transferEnded=").append(this.transferEnded).append(" txStartEndCount=").append(this.txStartEndCount).append(" numOfConfStChgEvForPtyAdd=").append(this.numOfConfStChgEvForPtyAdd).toString());
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Returns false when isInternalAddressesPresent finds, on a checked call, a terminal
		/// connection whose CCN call ID is none of finalCallID, consultCallID and ccnCall's ID. In
		/// a conference chain only the given call is checked. Otherwise, with a final call known,
		/// any other call gives true, and for the final call both the final and consult calls are
		/// checked.
		/// </summary>
		public bool getCanDropExternal(CallImpl call, com.calranex.cti.client.ICCNCall ccnCall)
		{
			if (this.isConferenceChain())
			{
				if (this.provider.jtapiDebugTraceEnabled())
				{
					this.provider.jtapiDebugTrace(new java.lang.StringBuffer().append("TransferManager:getCanDropExternal() called for call=").append(call).toString());
				}

				if (call != null)
				{
					if (this.isInternalAddressesPresent(call, ccnCall))
					{
						return false;
					}
				}

				return true;
			}
			else
			{
				if ((this.finalCall != null) && !this.finalCall.Equals(call))
				{
					return true;
				}

				if ((this.finalCall != null) && this.isInternalAddressesPresent(this.finalCall, ccnCall))
				{
					return false;
				}

				if ((this.consultCall != null) && this.isInternalAddressesPresent(this.consultCall, ccnCall))
				{
					return false;
				}

				return true;
			}
		}
		
		
		/// <summary>
		/// Returns the connection ID recorded for the address when the start event was sent; null
		/// for a null or unknown address, or once the end event has been built.
		/// </summary>
		public ConnectionIDImpl getTransferredConnID(AddressImpl address)
		{
			if ((this.transferredConnIDs != null) && !this.transferredConnIDs.isEmpty() && (address != null))
			{
				return (ConnectionIDImpl) this.transferredConnIDs.get(address);
			}

			return null;
		}
		
		public AddressImpl getTransferControllerAddress()
		{
			return this.transferControllerAddress;
		}
		
		public bool getCallPtyInfoChg()
		{
			return this.callPtyInfoChg;
		}
		
		public void  setCallPtyInfoChg(bool call)
		{
			this.callPtyInfoChg = call;
		}
		
		/// <summary>
		/// Can complete the transfer directly; when it does, the end event reports success.
		/// </summary>
		public void  setTransferEnded(bool ended)
		{
			this.transferEnded = ended;
			this.provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("TransferManager.SetTransferEnded:  TransactioID=").append(this.transactionID).append(" transferEnded=").append(this.transferEnded).append(" txStartEndCount=").append(this.txStartEndCount).append(" numOfConfStChgEvForPtyAdd=").append(this.numOfConfStChgEvForPtyAdd).toString());

			if (this.transferEnded && (this.numOfConfStChgEvForPtyAdd == 0) && (this.txStartEndCount == 0))
			{
				this.sendTransferEndEvent(true);
				this.cleanup();
				this.provider.jtapiImplDebugTrace(new System.Text.StringBuilder().Append("TransferManager.SetTransferEnded: TransferManger is deleted: TransactioID=").Append(this.transactionID).ToString());
			}
		}
		
		/// <summary>
		/// numOfConfStChgEvForPtyAdd starts at -1 rather than 0, which transferStartedEvent tests
		/// for, and while it is -1 no completion check can pass. The call factory comes from the
		/// provider.
		/// </summary>
		internal TransferManager(ProviderImpl providerImpl, int num, TransferFactory transferFactory)
		{
			this.conferenceChain = false;
			this.transferEnded = false;
			this.callPtyInfoChg = false;
			this.transferControllerConnection = (javax.telephony.TerminalConnection) null;
			this.transferredConnIDs = new java.util.Hashtable();
			this.callNoLongerObservable = false;
			this.transferFailed = false;
			this.finalCallType = 0;
			this.consultCallType = 0;
			this.ccscLineCounts = new java.util.Hashtable();
			this.expectedTxEndLines = new com.calranex.cti.util.VectorLight();
			this.actualTxEndLines = new com.calranex.cti.util.VectorLight();
			this.transferTimerLock = new object();
			this.eventsEnabled = true;
			this.pendingFinalGlobalCallID = (com.calranex.cti.client.CCNGlobalCallID) null;
			this.transferStarted = false;
			this.numOfConfStChgEvForPtyAdd = - 1;
			this.provider = providerImpl;
			this.transactionID = num;
			this.transferFactory = transferFactory;
			this.callFactory = providerImpl.Z();
			this.txStartEndCount = 0;
		}
		
		public object getTransferTimerLock()
		{
			return this.transferTimerLock;
		}
		
		/// <summary>
		/// Tidies the final call, then, unless this is a conference chain or hunt connections
		/// disabled events, delivers a CalranexTransferEndEvImpl to the observers collected at
		/// start and calls set() on both calls' cql. Last, it ends observation for collected
		/// observers that are not in the final call's proxy map.
		/// </summary>
		public void  sendTransferEndEvent(bool success)
		{
			int successFlag = (success ? 1 : 0);

			if (this.provider.jtapiDebugTraceEnabled())
			{
				this.provider.jtapiDebugTrace(new java.lang.StringBuffer().append("[ FinalCall=").append(this.finalCall).append("]TransferManager:sendTransferEndEvent event.").append("success=").append(successFlag != 0).toString());
			}

			// A final call flagged as a temporary feature call object in transferStartedEvent is
			// cleared through cqh.clearCall(12) when the transfer failed.
			if (this.finalCall != null && (this.finalCall.getTempFeatureCallObject()) && (successFlag == 0))
			{
				if (this.provider.jtapiImplDebugTraceEnabled())
				{
					this.provider.jtapiImplDebugTrace("TransferManager:sendTransferEndEvent  Clearing the finalCall as no GCIDChangedEv is  received");
				}
				this.finalCall.cqh.clearCall(12);
			}
			else if (this.finalCall != null && this.finalCall.cqh.crt.size() != 0)
			{
				// Otherwise every CCN call on the final call's cqh.crt connections whose state is
				// not 1 and whose global call ID differs from the final call's H gets a made-up
				// state change to state 1.
				int callCount = 0;
				java.util.Enumeration connections = this.finalCall.cqh.crt.elements();
				while (connections.hasMoreElements())
				{
					ConnectionImpl connection = (ConnectionImpl) connections.nextElement();
					com.calranex.cti.client.ICCNCall[] connectionCalls = connection.Z();
					if (connectionCalls != null)
					{
						// If a connection has no calls, callCount keeps the value from the
						// previous connection, and the loop below skips the connection.
						callCount = connectionCalls.Length;
					}

					int k = 0;
					while ((connectionCalls != null) && (k < callCount))
					{
						if ((connectionCalls[k] != null) && (connectionCalls[k].getState() != 1) && !connectionCalls[k].getGlobalCallID().@equals(this.finalCall.H))
						{
							this.finalCall.cqh.makeUpCallStateChange(connectionCalls[k], 1, 100, (AddressImpl) connection.getAddress(), (string) null, 9, this.finalCall.cqh.callInfoOf(connectionCalls[k]));
						}

						k++;
					}
				}
			}

			// Reads as: not a conference chain and events enabled.
			if (!(this.isConferenceChain() || !this.eventsEnabled))
			{
				EventVector eventVector = new EventVector();
				CalranexTransferEndEvImpl.EnsureLoaded();
				CalranexTransferEndEvImpl eventToAdd = new CalranexTransferEndEvImpl(this.finalCall, 100, 129, this.consultCall, this.transferController, this.transferControllerAddress, this.transferControllerConnection, successFlag != 0);
				eventVector.addElement(eventToAdd);
				((EvImpl) eventVector.firstElement()).I();
				// From here on getTransferredConnID returns null.
				this.transferredConnIDs = null;

				if ((this.finalCall != null) && (this.observers != null) && !this.observers.isEmpty())
				{
					this.finalCall.deliverEvents(new JtapiCallEventSet(eventVector.elements()), this.observers);
				}

				if (this.finalCall != null)
				{
					if (this.finalCall.cql != null)
					{
						this.finalCall.cql.@set();
					}
				}
				if (this.consultCall != null)
				{
					if (this.consultCall.cql != null)
					{
						this.consultCall.cql.@set();
					}
				}
			}

			// Observers still in the final call's cqg proxy map are dropped from the list first,
			// so sendObservationEnded reaches only the rest.
			if ((this.finalCall != null) && (this.observers != null) && !this.observers.isEmpty())
			{
				ProxyMap proxyMap = this.finalCall.cqg;
				// Matches are gathered into tempProxies and removed afterwards, not while
				// iterating over observers.
				com.calranex.cti.util.VectorLight tempProxies = new com.calranex.cti.util.VectorLight();
				com.calranex.cti.util.Iterator proxies = this.observers.elements();
				while (proxies.hasMoreElements())
				{
					ObserverProxy observerProxy = (ObserverProxy) proxies.nextElement();
					if (proxyMap.containsProxy(observerProxy))
					{
						tempProxies.addElement(observerProxy);
					}
				}

				proxies = tempProxies.elements();
				while (proxies.hasMoreElements())
				{
					this.observers.removeElement(proxies.nextElement());
				}

				if (!this.observers.isEmpty())
				{
					this.finalCall.sendObservationEnded(this.observers);
				}
			}
		}
		
		/// <summary>
		/// Sets the transfer timer's ended handle, detaches from both calls and removes this
		/// manager from transferFactory under its transaction ID.
		/// </summary>
		internal void  cleanup()
		{
			if (this.transferTimer != null && (this.transferTimer.ended != null))
			{
				this.transferTimer.ended.@set();
			}

			if (this.consultCall != null)
			{
				this.consultCall.cqh.setTransfer(false, (TransferManager) null);
				this.consultCall.I((TransferManager) null);
			}

			if (this.finalCall != null)
			{
				this.finalCall.cqh.setTransfer(false, (TransferManager) null);
				this.finalCall.I((TransferManager) null);
			}

			this.transferFactory.Z(this.transactionID);
		}
		
		/// <summary>
		/// True only for finalType 0 with consultType 1; for example (0,1) gives true, while (1,0)
		/// and (1,1) give false.
		/// </summary>
		public bool swapNeeded(int finalType, int consultType)
		{
			if ((finalType == 0) && (consultType == 1))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		
		/// <summary>
		/// A conference chain is both types being 1, or either call already holding a conference
		/// chain object.
		/// </summary>
		public bool isConferenceChainScenario(int finalType, int consultType, CallImpl firstCall, CallImpl secondCall)
		{
			if ((finalType == 1) && (consultType == 1))
			{
				return true;
			}

			if ((firstCall != null) && (firstCall.getConferenceChain() != null))
			{
				return true;
			}

			if ((secondCall != null) && (secondCall.getConferenceChain() != null))
			{
				return true;
			}

			return false;
		}
		
		
		/// <summary>
		/// Chooses transferControllerConnection: the final call's getTransferController() if it
		/// returns one, else the first terminal connection in transferController with state 67,
		/// else its first element.
		/// </summary>
		private void  EnumerateCalls()
		{
			if (this.transferController == null)
			{
				this.transferControllerConnection = (javax.telephony.TerminalConnection) null;
			}

			if (this.finalCall != null)
			{
				this.transferControllerConnection = this.finalCall.getTransferController();
			}

			if (this.transferControllerConnection == null && (this.transferController != null))
			{
				int k = 0;
				while (k < this.transferController.Length)
				{
					if ((this.transferController[k] != null) && (this.transferController[k].getState() == 67))
					{
						this.transferControllerConnection = this.transferController[k];
						return ;
					}

					k++;
				}

				this.transferControllerConnection = this.transferController[0];
			}
		}
		
		/// <summary>
		/// Hunt connections count only when the provider's JTAPI properties enable hunt lists; then
		/// either call having at least one gives true.
		/// </summary>
		public bool hasHuntConnection()
		{
			int hasHunt = 0;

			if (this.provider.getJTAPIProperties().getHuntListEnabled())
			{
				if ((this.finalCall != null) && (this.finalCall.getHuntConnections() != null) && (this.finalCall.getHuntConnections().Length > 0))
				{
					hasHunt = 1;
				}

				if ((this.consultCall != null) && (this.consultCall.getHuntConnections() != null) && (this.consultCall.getHuntConnections().Length > 0))
				{
					hasHunt = 1;
				}
			}
			return hasHunt != 0;
		}
		
		
		/// <summary>
		/// Adds increment to a line's count, creating the entry at increment when absent and
		/// deleting it when the sum is zero, so no entry holds zero. Example: absent with 1 gives
		/// 1; 2 with 1 gives 3. A null line is ignored.
		/// </summary>
		public void  addLineToHash(com.calranex.cti.client.ICCNLine line, java.util.Hashtable hash, int increment)
		{
			if (line != null)
			{
				if (hash.containsKey(line))
				{
					int count = ((java.lang.Integer) hash.get(line)).intValue() + increment;
					hash.remove(line);
					if (count != 0)
					{
						hash.put(line, new java.lang.Integer(count));
					}
				}
				else
				{
					hash.put(line, new java.lang.Integer(increment));
				}
			}
		}
		
		
		/// <summary>
		/// Subtracts one from a line's count; an absent line gets -1 and a count reaching zero is
		/// removed. Example: 2 becomes 1, 1 is removed, absent becomes -1. Negative entries lower
		/// the sum computed in transferStartedEvent.
		/// </summary>
		public void  removeLineFromHash(com.calranex.cti.client.ICCNLine line, java.util.Hashtable hash)
		{
			if (line != null)
			{
				if (hash.containsKey(line))
				{
					int count = ((java.lang.Integer) hash.get(line)).intValue() - 1;
					hash.remove(line);
					if (count != 0)
					{
						hash.put(line, new java.lang.Integer(count));
					}
				}
				else
				{
					hash.put(line, new java.lang.Integer(- 1));
				}
			}
		}
		
		/// <summary>
		/// True when either type is 1, so one conference leg is enough, unlike the chain test.
		/// Example: (1,0) gives true, (0,0) false.
		/// </summary>
		public bool isFinalCallConferenceCall(int finalType, int consultType)
		{
			if ((finalType == 1) || (consultType == 1))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		
		/// <summary>
		/// With both lists empty, handleIdleEventForTxCount has nothing to discount.
		/// </summary>
		public void  clearExceptedActualTxEnds()
		{
			this.provider.jtapiDebugTrace(new System.Text.StringBuilder().Append(this.ToString()).Append("Transfer Manager - clearing expected and actual tx ends").ToString());
			this.expectedTxEndLines.removeAllElements();
			this.actualTxEndLines.removeAllElements();
		}
		
		/// <summary>
		/// Marks the transfer started, releases pending answer threads on the consult call and
		/// builds the start event; with hunt connections it instead disables events and starts a
		/// TransferTimer with 3. It then collects observers from both calls' cqg keys, records
		/// consult connection IDs and delivers the event set through the consult call if present,
		/// else the final call.
		/// </summary>
		public void  sendTransferStartEvent()
		{
			this.transferStarted = true;
			this.releaseAnswerThreads();
			EventVector eventVector = new EventVector();
			// A fresh observer list replaces any earlier one; sendTransferEndEvent later delivers
			// to this list.
			this.observers = new VectorLight();
			if (this.provider.jtapiDebugTraceEnabled())
			{
				this.provider.jtapiDebugTrace(new java.lang.StringBuffer().append("[").append(this.consultCall).append("]CalranexTransferStartEv event.").append("TransferController=").append(this.transferControllerConnection).toString());
			}

			// With a final call the event is built with it; without one, the constructor that
			// omits the final call is used.
			if (this.finalCall != null)
			{
				if (this.hasHuntConnection())
				{
					this.eventsEnabled = false;
					// The timer is created at most once per manager.
					if (this.transferTimer == null)
					{
						this.transferTimer = new TransferTimer(this, 3);
						this.transferTimer.start();
					}
				}
				else
				{
					EventVector finalEvents = eventVector;
					CalranexTransferStartEvImpl.EnsureLoaded();
					finalEvents.addElement(new CalranexTransferStartEvImpl(this.finalCall, 100, 129, this.consultCall, this.transferController, this.transferControllerAddress, this.transferControllerConnection, this.controllerDeviceName));
				}
			}
			else if (this.hasHuntConnection())
			{
				this.eventsEnabled = false;
				if (this.transferTimer == null)
				{
					this.transferTimer = new TransferTimer(this, 3);
					this.transferTimer.start();
				}
			}
			else
			{
				EventVector consultEvents = eventVector;
				CalranexTransferStartEvImpl.EnsureLoaded();
				consultEvents.addElement(new CalranexTransferStartEvImpl(100, 129, this.consultCall, this.transferController, this.transferControllerAddress, this.transferControllerConnection, this.controllerDeviceName));
			}
			// With events disabled the vector is empty, so this step is skipped then.
			if (this.eventsEnabled)
			{
				((EvImpl) eventVector.firstElement()).I();
			}
			if (this.consultCall != null)
			{
				this.observers.addConditionally(this.consultCall.cqg.keys());
			}
			if (this.finalCall != null)
			{
				this.observers.addConditionally(this.finalCall.cqg.keys());
			}
			// Connection IDs are recorded here, before delivery; getTransferredConnID reads them
			// until the end event is built.
			this.setConnectionIDs();

			// An empty event set is still delivered when events are disabled.
			if (this.consultCall != null)
			{
				this.consultCall.deliverEvents(new JtapiCallEventSet(eventVector.elements()), this.observers);
			}
			else if (this.finalCall != null)
			{
				this.finalCall.deliverEvents(new JtapiCallEventSet(eventVector.elements()), this.observers);
			}
		}
		
		public bool isConferenceChain()
		{
			return this.conferenceChain;
		}
		
		/// <summary>
		/// For each consult-call connection, calls releaseAnswerThread on the first terminal
		/// connection whose dda is not null, then moves on to the next connection.
		/// </summary>
		private void  releaseAnswerThreads()
		{
			if (this.consultCall != null)
			{
				javax.telephony.Connection[] connections = this.consultCall.getConnections();
				if (connections != null)
				{
					int c = 0;
					while (c < connections.Length)
					{
						javax.telephony.TerminalConnection[] terminalConnections = connections[c].getTerminalConnections();
						if (terminalConnections != null)
						{
							int t = 0;
							while (t < terminalConnections.Length)
							{
								if (((TerminalConnectionImpl) terminalConnections[t]).dda != null)
								{
									this.provider.jtapiDebugTrace("TransferManager.java: Releasing thread for answer request");
									((TerminalConnectionImpl) terminalConnections[t]).releaseAnswerThread();
									break;
								}

								t++;
							}
						}

						c++;
					}
				}
			}
		}

		/// <summary>
		/// Records the connection ID of each consult-call address in transferredConnIDs, skipping
		/// addresses with no connection in the consult call.
		/// </summary>
		public void  setConnectionIDs()
		{
			if (this.consultCall != null)
			{
				AddressImpl[] consultAddresses = this.consultCall.A();
				for (int a = 0; (consultAddresses != null) && (a < (int)consultAddresses.Length); a++)
				{
					ConnectionImpl connection = (ConnectionImpl)this.consultCall.C(consultAddresses[a]);
					if (connection != null)
					{
						this.transferredConnIDs.put(consultAddresses[a], connection.getConnectionID());
					}
				}				
			}
		}
		
		
		/// <summary>
		/// Returns true at the first terminal connection, on a connection whose I() is false at an
		/// address whose I() is true, with a CCN call ID equal to none of finalCallID,
		/// consultCallID and ccnCall's ID. A null call gives false; ccnCall must not be null when
		/// such terminal connections exist.
		/// </summary>
		public bool isInternalAddressesPresent(CallImpl call, com.calranex.cti.client.ICCNCall ccnCall)
		{
			if (this.provider.jtapiImplDebugTraceEnabled())
			{
				this.provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("TransferManager:isInternalAddressesPresent  Call=").append(call).toString());
			}

			if (call != null)
			{
					javax.telephony.Connection[] connections = call.getConnections();
					for (int c = 0; (connections != null) && (c < connections.Length); c++)
					{
						AddressImpl connectionAddress = (AddressImpl) connections[c].getAddress();

						if (!((ConnectionImpl) connections[c]).I() && (connectionAddress != null) && connectionAddress.I())
						{
							javax.telephony.TerminalConnection[] terminalConnections = connections[c].getTerminalConnections();
							for (int t = 0; (terminalConnections != null) && (t < terminalConnections.Length); t++)
							{
								com.calranex.cti.client.CCNCallID callID = ((TerminalConnectionImpl) terminalConnections[t]).I().getCallID();
								if (!callID.@equals(this.finalCallID) && !callID.@equals(this.consultCallID) && !callID.@equals(ccnCall.getCallID()))
								{
									return true;
								}
							}
						}
					}
			
			}

			return false;
		}
		
		/// <summary>
		/// True once conferenceStateChanged has found the controller's terminal; nothing else in
		/// this class sets transferControllerTerminal.
		/// </summary>
		public bool isTransferControllerObserved()
		{
			if (this.transferControllerTerminal == null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		public bool getIsCallNoLongerObservable()
		{
			return this.callNoLongerObservable;
		}
		
		public void  setIsCallNoLongerObservable(bool call)
		{
			this.callNoLongerObservable = call;
		}
		
		public void  setConsultCall(CallImpl callImpl)
		{
			this.consultCall = callImpl;
		}
		
		public void  setFinalCall(CallImpl callImpl)
		{
			this.finalCall = callImpl;
		}
		
		public CallImpl getFinalCall()
		{
			return this.finalCall;
		}

		
		/// <summary>
		/// Replaces the controller array; transferControllerConnection is only chosen again when
		/// EnumerateCalls runs.
		/// </summary>
		public void  setTransferController(javax.telephony.TerminalConnection[] controller)
		{
			this.transferController = controller;
		}
		
		public bool isOutboundHold()
		{
			return this.outboundHold;
		}
		
		
		/// <summary>
		/// Builds a one-line summary of the consult call, the final call, each controller terminal
		/// connection and the controller address, printing null for any that are missing.
		/// </summary>
		public override System.String toString()
		{
			System.Text.StringBuilder strB = new System.Text.StringBuilder(256);
            strB.Append("TM:");
            if (this.consultCall == null)
                strB.Append(" Consult= null");
            else
                strB.Append(" Consult= ").Append(this.consultCall.toString());
            if (this.finalCall == null)
                strB.Append(" Final= null");
            else
                strB.Append(" Final= ").Append(this.finalCall.toString());
            if(this.transferController == null)
                strB.Append(" TxCtrller= null");
            else
            {
                strB.Append(" TxCtrller= ");
                for (int i = 0; i < this.transferController.Length; i++)
                {
                    strB.Append(this.transferController[i].ToString());
                    strB.Append(" ");
                }
            }
            if (this.transferControllerAddress == null)
                strB.Append(" TxCtrlAddr= null");
            else
                strB.Append(" TxCtrlAddr= ").Append(this.transferControllerAddress.toPrintString());
            
			return strB.ToString();
		}
		
		
		public int getTransactionID()
		{
			return this.transactionID;
		}
		
		
		public bool isTransferStarted()
		{
			return this.transferStarted;
		}
    }
}
