/*
 * Builds the event lists that describe a call as it stands, maps numeric cause codes to event and
 * call-control causes, and handles call state changes. callStateChanged fills a missing reason
 * from the call info and recomputes the call-control cause through callControlCauseForReason. It
 * then runs processCallStateChange, optionally updates the current parties, and finally delivers
 * events and invalidates if empty. snapshotCall and callControlCauseForReason both force the
 * call-control cause to 207 while merging and 212 while transferring. Merging is checked first in
 * both.
 */
using System.Runtime.CompilerServices;
using com.calranex.cti.util;
using java.lang;
using javax.telephony;
using StringBuffer=java.lang.StringBuffer;


namespace com.calranex.jtapi
{
	public sealed partial class CallManager
	{
		/// <summary>
		/// Returns a list of snapshot events for every connection and terminal connection of the
		/// call, after handing the list's head and snapshotFlag to startMetaEvent. The events are
		/// built from the same cause, metaCode and presentation. Only the call-control events also
		/// receive callControlCause, which may be overridden first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal LinkedList snapshotCall(int cause, int metaCode, int snapshotFlag, int callControlCause, int presentation)
		{
			LinkedList events = new LinkedList();
			Connection[] connections = crr.getConnections();
			// Merging is tested before transferring, so if both report true the cause becomes 207.
			// If neither does, the caller's callControlCause passes through unchanged.
			if (isMerging())
			{
				callControlCause = 207;
			}
			else if (isTransferring())
			{
				callControlCause = 212;
			}
			// With no connections the list stays empty, so no CallActiveEvImpl is added and
			// startMetaEvent receives the head of an empty list.
			if (connections != null)
			{
				// The call-active event is added first so that it is the head passed to startMetaEvent
				// after the loop.
				events.addElement(new CallActiveEvImpl((Call)crr, cause, metaCode, getCallPresentable(presentation)));
				// The while(true) loop with a break at the bound walks the connections in array
				// order, the same as a for loop, so event order follows connection order.
				int connectionIndex = 0;
                while (true)
                {
                    if (connectionIndex >= connections.Length)
                    {
                        break;
                    }
                    // The trace line is emitted once per connection but always reports the total
                    // connection count, not the index.
                    if (crq.jtapiImplDebugTraceEnabled())
                    {
                        crq.jtapiImplDebugTrace(new StringBuffer().append("{").append((object)crr).append("} CallManager.snapshotCall: ").append(connections.Length).append(" connections.").ToString());
                    }
                    // Addresses of type 6 get a hunt-connection event instead of the plain
                    // connection event; the cast assumes every address here is a CalranexAddress
                    // and the connection a CalranexHuntConnection.
                    if (((com.calranex.jtapi.extensions.CalranexAddress)connections[connectionIndex].getAddress()).getType() == 6)
                    {
                        events.addElement(new CalranexHuntConnCreatedEvImpl((com.calranex.jtapi.extensions.CalranexHuntConnection)connections[connectionIndex], cause, metaCode, getCallPresentable(presentation)));
                    }
                    else
                    {
                        events.addElement(new ConnCreatedEvImpl(connections[connectionIndex], cause, metaCode, getCallPresentable(presentation)));
                    }
                    // Each connection contributes its created event, then the connectionEvent and
                    // connectionCallControlEvent results, and after those its terminal-connection events,
                    // so consumers see a connection before anything that refers to it.
                    events.addElement(connectionEvent(((ConnectionImpl)connections[connectionIndex]), cause, metaCode, presentation));
                    events.addElement(connectionCallControlEvent(((ConnectionImpl)connections[connectionIndex]), cause, metaCode, callControlCause, presentation));
                    // A conference-chain event is added only when isConferenceChainBridge reports true
                    // for this connection's address name.
                    if (isConferenceChainBridge(connections[connectionIndex].getAddress().getName()))
                    {
                        CalranexConferenceChainImpl conferenceChain = crq.J().I((ConnectionImpl)connections[connectionIndex]);
                        events.addElement(new CalranexConferenceChainAddedEvImpl(conferenceChain, connections[connectionIndex], cause, metaCode));
                    }
                    // A null terminal-connection array skips the inner loop. The connection's own
                    // events are already in the list by this point.
                    TerminalConnection[] terminalConnections = connections[connectionIndex].getTerminalConnections();
                    if (terminalConnections != null)
                    {
                        int terminalIndex = 0;
                        while (true)
                        {
                            if (terminalIndex >= terminalConnections.Length)
                            {
                                break;
                            }
                            // Three entries per terminal connection, in this order: created event,
                            // terminalConnectionEvent result, then the terminalConnectionCallControlEvent result carrying the possibly
                            // overridden callControlCause.
                            events.addElement(new TermConnCreatedEvImpl(terminalConnections[terminalIndex], cause, metaCode, getCallPresentable(presentation)));
                            events.addElement(terminalConnectionEvent(((TerminalConnectionImpl)terminalConnections[terminalIndex]), cause, metaCode, presentation));
                            events.addElement(terminalConnectionCallControlEvent((TerminalConnectionImpl)terminalConnections[terminalIndex], cause, metaCode, callControlCause, presentation));
                            terminalIndex++;
                        }
                    }
                    connectionIndex++;
                }
			}
			startMetaEvent(events.head(), snapshotFlag);
			return events;
		}

		internal bool firstKnownConference()
		{
			return csf;
		}

		/// <summary>
		/// Returns null, not an empty enumeration, when the backing collection is absent, so
		/// callers must null-check before iterating.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal java.util.Enumeration terminalConnectionElements()
		{
			java.util.Enumeration elements = null;
			if ((object)crv != null)
			{
				elements = crv.elements();
			}
			return elements;
		}

		/// <summary>
		/// Maps a raw code to an event cause by exact match. Any code without a case, including
		/// unlisted negative values, falls to the default of 100. Many explicit cases returning 100
		/// therefore behave the same as the default. For example, eventCause(4) returns 4,
		/// eventCause(2) returns 109, and eventCause(5) has no case and returns 100.
		/// </summary>
		internal static int eventCause(int i)
		{
			switch (i)
			{
                case -1593835503:
                    return 17;
				case -1577058283:
					return 100;
				case -1560281087:
					return 103;
                case -1543503841:
                    return 100;
                case 0:
                    return 100;
                case 1:
					return 103;
				case 2:
					return 109;
				case 3:
					return 103;
				case 4:
					return 4;
				case 6:
					return 104;
				case 7:
					return 100;
				case 16:
					return 100;
				case 17:
					return 17;
				case 18:
					return 18;
				case 19:
					return 100;
				case 20:
					return 18;
                case 21:
                    return 100;
                case 22:
					return 103;
				case 25:
					return 103;
				case 26:
					return 100;
				case 27:
					return 103;
				case 28:
					return 103;
				case 29:
					return 109;
                case 30:
                    return 100;
                case 31:
                    return 100;
                case 34:
                    return 108;
                case 38:
                    return 109;
				case 41:
					return 109;
                case 42:
                    return 108;
                case 43:
                    return 100;
                case 44:
					return 107;
				case 47:
					return 107;
				case 49:
					return 107;
				case 50:
					return 107;
				case 53:
					return 101;
				case 54:
					return 100;
				case 57:
					return 100;
				case 58:
					return 100;
				case 63:
					return 100;
				case 65:
					return 100;
				case 66:
					return 100;
				case 69:
					return 100;
				case 70:
					return 100;
				case 79:
					return 100;
				case 81:
					return 100;
				case 82:
					return 100;
				case 83:
					return 100;
				case 84:
					return 100;
				case 85:
					return 100;
				case 86:
					return 100;
				case 88:
					return 100;
				case 90:
					return 100;
				case 91:
					return 100;
				case 95:
					return 100;
				case 96:
					return 100;
				case 97:
					return 100;
				case 98:
					return 100;
				case 99:
					return 100;
				case 100:
					return 101;
				case 101:
					return 100;
				case 102:
					return 101;
				case 111:
					return 101;
				case 122:
					return 102;
				case 123:
					return 102;
				case 125:
					return 108;
				// Case order has no effect on matching, so this value sitting out of numeric
				// sequence changes nothing.
				case 393216:
					return 100;
				case 127:
					return 100;
				case 262144:
					return 100;
				case 458752:
					return 100;
				case 16777257:
					return 109;
				case 33554453:
					return 100;
				case 50331669:
					return 100;
				case 67108885:
					return 100;
				case 83886081:
					return 103;
				case 100663359:
					return 100;
				case 117440591:
					return 100;
				case 134217749:
					return 100;
				case 150995046:
					return 101;
				case 184549398:
					return 103;
				case 201326719:
					return 100;
				case 234881151:
					return 100;
				case 251658367:
					return 100;
				case 268435535:
					return 100;
				case 285212799:
					return 100;
				case 352321663:
					return 100;
				case 369098879:
					return 100;
				case 402653311:
					return 100;
				case 1107296281:
					return 103;
				case 1073741842:
					return 18;
				case 1090519081:
					return 109;
				case 1124073497:
					return 103;
				case 1140850716:
					return 103;
				case 1157627905:
					return 103;
				case 1174405137:
					return 17;
				case 1191182367:
					return 100;
				case 1207959583:
					return 100;
				case 1258291217:
					return 17;
				case 1291845649:
					return 17;
				case 1409286185:
					return 109;
				case 1426063439:
					return 100;
				case 1442840614:
					return 109;
				case 1459617833:
					return 109;
				case 1493172351:
					return 100;
				case 1509949567:
					return 100;
				case 1476395110:
					return 101;
                default:
                    return 100;
            }
        }

		/// <summary>
		/// Example: callControlCause(2) returns eventCause(2), which is 109. callControlCause(5)
		/// returns the default of 100.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int callControlCause(int i)
		{
			// Code 17 maps to 203 here, while eventCause maps it to 17; every other code
			// follows eventCause.
			if (i == 17)
			{
				return 203;
			}
			return eventCause(i);
		}

		/// <summary>
		/// MethodImplOptions.Synchronized makes the whole method hold the instance lock, so
		/// concurrent state changes for this manager are processed one at a time, in full.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		internal void callStateChanged(com.calranex.cti.client.ICCNCall call, int eventId, int metaCode, AddressImpl address, int cause, int callControlCause, string extraInfo, int reason, JTAPICallInfo callInfo, int flags)
		{
			// A reason of -1 means none was supplied, and it is then read from callInfo, which
			// must be non-null in that case.
			if (reason == -1)
			{
				reason = callInfo.getReason();
			}
			// The cause is re-derived from the reason before processCallStateChange runs, so it sees the
			// mapped value.
			callControlCause = callControlCauseForReason(callControlCause, reason);
			// The looked-up event is used only for the assertion that eventId is known; processing
			// continues with the raw eventId.
			Event clearEvent = EventList.I(eventId);
			Assert.Z(crr.getCallID(), clearEvent != null, "event != null", crq);
			// processCallStateChange receives the recomputed callControlCause and the possibly
			// filled-in reason, not the values the caller passed.
			processCallStateChange(call, eventId, metaCode, address, cause, callControlCause, extraInfo, reason, callInfo, flags);
			// The updateCurrentParties step runs for every event id except 1.
			if (eventId != 1)
			{
				updateCurrentParties(call, callInfo, address);
			}
			// deliverEvents and invalidateIfEmpty run after processCallStateChange and the optional updateCurrentParties step, whatever
			// the event id.
			deliverEvents();
			invalidateIfEmpty();
		}

		/// <summary>
		/// While merging the result is always 207, and while transferring it is always 212,
		/// whatever the decoder returns. Otherwise the decoded value replaces the input only when
		/// it is not -1 and the reason is neither 9 nor 2. Example: not merging or transferring,
		/// reason 9, input 100 yields 100. The same reason while merging yields 207.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int callControlCauseForReason(int callControlCause, int reason)
		{
			int mappedCause = JTAPIDecoder.getCallCtlCauseFromReason(reason);
			// Reason 9 is allowed through only while merging, and reason 2 only while
			// transferring. A decoder result of -1 leaves the incoming cause untouched.
			if (mappedCause != -1 && (reason != 9 || isMerging()) && (reason != 2 || isTransferring()))
			{
				callControlCause = mappedCause;
			}
			// This override runs after the decoder step, so it wins over any decoded value,
			// matching the precedence in snapshotCall.
			if (isMerging())
			{
				callControlCause = 207;
			}
			else if (isTransferring())
			{
				callControlCause = 212;
			}
			return callControlCause;
		}
    }
}
