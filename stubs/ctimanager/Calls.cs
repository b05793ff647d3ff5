// Stand-in for the CTI Manager: the calls it plays on the lines of its phones (a call rung from a
// number, answered, dropped by either side; a consult transfer, a conference, a park and its
// pickup; a monitoring session), sending every session that has a line of the call open the line
// events in the order a CTI Manager sends them. An outside number is a party with no line.
using System;
using System.Collections.Generic;
using System.Linq;
using com.calranex.cti.client;
using com.calranex.cti.protocol;

namespace ctimanager
{
	public sealed partial class CtiManager
	{
		// The reasons the parties of a call change, as the client's call engine reads them.
		private const int DIRECT = 1;
		private const int TRANSFER = 2;
		private const int CONFERENCE = 9;
		private const int PARK = 10;

		// ConferenceStateChangedEvent: a party joined or left.
		private const int ADDED = 1;
		private const int REMOVED = 2;

		// The name a park number shows as a party.
		private const string PARK_NAME = "Park Number";

		// The monitor mode of a whisper (coaching) session; the other mode is silent monitoring.
		private const int WHISPER = 2;

		/// <summary>A party of a call: a line of a phone (its leg, with its own call id) or an outside number.</summary>
		internal sealed class Party
		{
			internal Call call;
			internal string number;
			internal string partition = "";
			internal string phone;
			internal string name;
			internal int callID;
			internal int state;
		}

		/// <summary>A call: its global id, parties, who called whom and why; a monitoring call names the leg it monitors.</summary>
		internal sealed class Call
		{
			internal int id;
			internal readonly List<Party> parties = new List<Party>();
			internal Party calling;
			internal Party called;
			internal int reason = DIRECT;
			internal Party monitored;
			internal int monitorMode;
			internal int toneDirection;
		}

		private readonly List<Call> calls = new List<Call>();
		internal readonly object callLock = new object();
		private readonly Dictionary<string, Call> parked = new Dictionary<string, Call>();

		/// <summary>Park numbers of the settings file, and the users that may watch them.</summary>
		internal readonly List<LineInfo> parkNumbers = new List<LineInfo>();
		internal readonly HashSet<string> parkMonitors = new HashSet<string>();

		/// <summary>
		/// Rings a line of a phone from a number (another line, or an outside number): the caller's
		/// line goes off hook and dials, the called line is offered the call and rings.
		/// </summary>
		public void ring(string from, string to)
		{
			lock (callLock)
			{
				Party called = party(to);
				if (called.phone == null)
				{
					throw new ArgumentException(to + " is not a line of a phone");
				}
				Call call = newCall(party(from), called);
				dial(call.calling);
				offer(called);
				setState(call.calling, CALLSTATE.RINGBACK);
				show("ring: " + from + " -> " + to + " (call " + call.id + ")");
			}
		}

		/// <summary>The call ringing on a line is answered.</summary>
		public void answer(string line)
		{
			lock (callLock)
			{
				answer(legs(line).FirstOrDefault(p => p.state == CALLSTATE.ACCEPTED) ?? throw new ArgumentException("No call rings on " + line));
			}
		}

		/// <summary>A party hangs up: a line (its connected call first) or an outside number.</summary>
		public void drop(string number)
		{
			lock (callLock)
			{
				IEnumerable<Party> all = calls.SelectMany(c => c.parties).Where(p => p.number == number).ToList();
				drop(all.FirstOrDefault(p => p.state == CALLSTATE.CONNECTED) ?? all.FirstOrDefault() ?? throw new ArgumentException("No call on " + number));
			}
		}

		/// <summary>
		/// A consult transfer: the line puts its connected call on hold, calls the target, the
		/// target answers, and the line transfers the held party to the target.
		/// </summary>
		public void transfer(string line, string to)
		{
			lock (callLock)
			{
				Party held, consult;
				Call call = consultCall(line, to, out held, out consult);
				Call final = held.call;
				int transaction = nextId();
				List<Party> observed = final.parties.Concat(call.parties).Where(p => p.phone != null).ToList();
				foreach (Party p in distinctLines(observed))
				{
					tell(p.number, p.partition, new LineTransferStartedEvent { transactionID = transaction, controllerNumber = held.number, controllerName = held.name, controllerPartition = held.partition, controllerDeviceName = held.phone, survivingCallID = final.id, otherCallID = call.id, finalControllerCallID = held.callID, otherControllerCallID = consult.callID });
				}
				Party target = call.called;
				Party other = final.parties.First(p => p != held);
				final.reason = TRANSFER;
				final.calling = other;
				final.called = target;
				move(target, final);
				joined(final, target, held);
				idle(held, false);
				idle(consult, false);
				foreach (Party p in distinctLines(observed))
				{
					tell(p.number, p.partition, new LineTransferEndedEvent { transactionID = transaction, success = true, idleCallIDs = new[] { held.callID, consult.callID } });
				}
				closed(held);
				closed(consult);
				show("transfer: " + other.number + " -> " + target.number + " (call " + final.id + ")");
			}
		}

		/// <summary>
		/// A three-party conference: the line puts its connected call on hold, calls the target, the
		/// target answers, and the line joins the target to the held call.
		/// </summary>
		public void conference(string line, string to)
		{
			lock (callLock)
			{
				Party held, consult;
				Call call = consultCall(line, to, out held, out consult);
				Call final = held.call;
				int transaction = nextId();
				List<Party> observed = final.parties.Concat(call.parties).Where(p => p.phone != null).ToList();
				foreach (Party p in distinctLines(observed))
				{
					tell(p.number, p.partition, new LineConferenceStartedEvent { transactionID = transaction, controllerNumber = held.number, controllerName = held.name, controllerPartition = held.partition, controllerDeviceName = held.phone, survivingCallID = final.id, otherCallIDs = new[] { call.id }, otherCallTypes = new int[1] });
				}
				Party target = call.called;
				final.reason = CONFERENCE;
				setState(held, CALLSTATE.CONNECTED);
				move(target, final);
				joined(final, target, held);
				idle(consult, false);
				foreach (Party p in distinctLines(observed))
				{
					tell(p.number, p.partition, new LineConferenceEndedEvent { transactionID = transaction, success = true, idleCallIDs = new[] { consult.callID } });
				}
				closed(consult);
				show("conference: " + string.Join(", ", final.parties.Select(p => p.number)) + " (call " + final.id + ")");
			}
		}

		/// <summary>The line parks its connected call on a park number (the first one when none is given).</summary>
		public void park(string line, string parkNumber)
		{
			lock (callLock)
			{
				Party parker = connected(line);
				LineInfo number = parkNumbers.FirstOrDefault(n => parkNumber == null ? !parked.ContainsKey(n.name) : n.name == parkNumber) ?? throw new ArgumentException("No free park number " + parkNumber);
				if (parked.ContainsKey(number.name))
				{
					throw new ArgumentException(number.name + " holds a parked call");
				}
				Call call = parker.call;
				Party other = call.parties.First(p => p != parker);
				Party slot = new Party { number = number.name, partition = number.partition, name = PARK_NAME };
				parked[number.name] = call;
				tell(number.name, number.partition, new LineParkStatusEvent { globalCallID = call.id, transactionID = call.id.ToString(), parkState = PARKSTATUS.PARKED, parkDN = number.name, parkDNPartition = number.partition, parkedParty = other.number, parkedPartyPartition = other.partition });
				call.reason = PARK;
				replace(call, parker, slot);
				idle(parker, true);
				show("park: call " + call.id + " of " + other.number + " parked on " + number.name);
			}
		}

		/// <summary>A line picks up the call parked on a park number.</summary>
		public void pickup(string line, string parkNumber)
		{
			lock (callLock)
			{
				Call call;
				if (parkNumber == null || !parked.TryGetValue(parkNumber, out call))
				{
					throw new ArgumentException("No call is parked on " + parkNumber);
				}
				Party slot = call.parties.First(p => p.number == parkNumber && p.phone == null);
				Party picker = party(line);
				if (picker.phone == null)
				{
					throw new ArgumentException(line + " is not a line of a phone");
				}
				parked.Remove(parkNumber);
				Party other = call.parties.First(p => p != slot);
				replace(call, slot, picker);
				call.parties.Remove(slot);
				picker.state = CALLSTATE.DIALTONE;
				tell(picker, new NewCallEvent { info = info(call), state = picker.state, globalCallManagerID = CALL_MANAGER_ID, globalCallID = call.id });
				setState(picker, CALLSTATE.DIALING);
				tell(slot.number, slot.partition, new LineParkStatusEvent { globalCallID = call.id, transactionID = call.id.ToString(), parkState = PARKSTATUS.RETRIEVED, parkDN = slot.number, parkDNPartition = slot.partition, parkedParty = other.number, parkedPartyPartition = other.partition });
				setState(picker, CALLSTATE.CONNECTED);
				show("pickup: " + line + " picked up call " + call.id + " of " + other.number + " from " + parkNumber);
			}
		}

		/// <summary>
		/// Starts a monitoring session from a line on the connected call of another: the monitoring
		/// line gets the monitoring call (offered, then answered), the monitored line's call tells
		/// that monitoring started. Dropping the monitoring call ends the session.
		/// </summary>
		public void monitor(string line, string monitoredLine, int monitorMode, int toneDirection)
		{
			lock (callLock)
			{
				monitor(party(line), connected(monitoredLine), monitorMode, toneDirection, null);
			}
		}

		/// <summary>The monitoring sessions, each as "MONITORING-LINE monitors LINE (call N)".</summary>
		public string[] getMonitors()
		{
			lock (callLock)
			{
				return calls.Where(c => c.monitored != null).Select(c => c.parties[0].number + " monitors " + c.monitored.number + " (call " + c.monitored.call.id + ")").ToArray();
			}
		}

		/// <summary>The session starts; started (if given) learns the monitoring leg before the events are sent.</summary>
		internal void monitor(Party supervisor, Party monitored, int monitorMode, int toneDirection, Action<Party> started)
		{
			if (supervisor.phone == null)
			{
				throw new ArgumentException(supervisor.number + " is not a line of a phone");
			}
			if (monitored.state != CALLSTATE.CONNECTED)
			{
				throw new ArgumentException("The call of " + monitored.number + " is not connected");
			}
			Call call = new Call { id = nextId(), monitored = monitored, monitorMode = monitorMode, toneDirection = toneDirection };
			calls.Add(call);
			supervisor.call = call;
			call.parties.Add(supervisor);
			call.calling = supervisor;
			call.called = new Party { number = monitored.number, partition = monitored.partition, name = (monitorMode == WHISPER ? "Coaching " : "Monitoring ") + monitored.number };
			started?.Invoke(supervisor);
			offer(supervisor);
			setState(supervisor, CALLSTATE.CONNECTED);
			tell(monitored, new CallMonitoringStartedEvent { monitorMode = monitorMode, toneDirection = toneDirection });
			show("monitor: " + supervisor.number + " monitors " + monitored.number + " (call " + monitored.call.id + ")");
		}

		/// <summary>A leg of a line by its call id, as a client's request names it.</summary>
		internal Party leg(int callID)
		{
			return calls.SelectMany(c => c.parties).FirstOrDefault(p => p.phone != null && p.callID == callID);
		}

		/// <summary>What a line that opens is told of each call it has.</summary>
		internal IEnumerable<ExistingCallEvent> existingCalls(string number, string partition)
		{
			return calls.SelectMany(c => c.parties).Where(p => p.phone != null && p.number == number && p.partition == partition).Select(p => new ExistingCallEvent { callID = p.callID, info = info(p.call), state = p.state, globalCallManagerID = CALL_MANAGER_ID, globalCallID = p.call.id }).ToList();
		}

		internal void answer(Party p)
		{
			if (p.state != CALLSTATE.ACCEPTED)
			{
				throw new ArgumentException("The call of " + p.number + " is not ringing");
			}
			setState(p, CALLSTATE.CONNECTED);
			foreach (Party other in p.call.parties.Where(o => o != p && o.state == CALLSTATE.RINGBACK))
			{
				setState(other, CALLSTATE.CONNECTED);
			}
			show("answer: " + p.number + " (call " + p.call.id + ")");
		}

		/// <summary>
		/// A party leaves its call: in a conference the others are told it left; otherwise the call
		/// ends for every party. A call that ends ends the sessions monitoring it.
		/// </summary>
		internal void drop(Party p)
		{
			Call call = p.call;
			show("drop: " + p.number + " (call " + call.id + ")");
			bool ends = call.monitored != null || call.parties.Count <= 2;
			foreach (Call monitoring in calls.Where(c => c.monitored != null && (c.monitored == p || ends && c.monitored.call == call)).ToArray())
			{
				drop(monitoring.parties[0]);
			}
			idle(p, true);
			if (!ends)
			{
				Party[] others = call.parties.ToArray();
				foreach (Party other in others.Where(o => o.phone != null))
				{
					tell(other, new ConferenceStateChangedEvent { conferenceStateChangedID = nextId(), globalCallManagerID = CALL_MANAGER_ID, globalCallID = call.id, modifyStatus = REMOVED, changedParty = participant(p), otherParties = others.Where(o => o != other).Select(participant).ToArray(), reason = call.reason });
				}
				return;
			}
			foreach (Party other in call.parties.ToArray())
			{
				idle(other, true);
			}
			if (call.monitored != null)
			{
				tell(call.monitored, new CallMonitoringEndedEvent { monitorMode = call.monitorMode, toneDirection = call.toneDirection });
				show("monitor: " + call.calling.number + " stopped monitoring " + call.monitored.number);
			}
		}

		/// <summary>The line's call on hold, and a new call from the line to the target, answered.</summary>
		private Call consultCall(string line, string to, out Party held, out Party consult)
		{
			held = connected(line);
			if (held.call.parties.Count != 2)
			{
				throw new ArgumentException("The call of " + line + " has not two parties");
			}
			Party target = party(to);
			if (target.phone == null)
			{
				throw new ArgumentException(to + " is not a line of a phone");
			}
			setState(held, CALLSTATE.ONHOLD);
			consult = party(line);
			Call call = newCall(consult, target);
			dial(consult);
			offer(target);
			setState(consult, CALLSTATE.RINGBACK);
			answer(target);
			return call;
		}

		private Call newCall(Party calling, Party called)
		{
			Call call = new Call { id = nextId(), calling = calling, called = called };
			calling.call = call;
			called.call = call;
			call.parties.Add(calling);
			call.parties.Add(called);
			calls.Add(call);
			return call;
		}

		/// <summary>A line goes off hook and dials, and the call proceeds (an outside caller has no line to tell).</summary>
		private void dial(Party p)
		{
			p.state = CALLSTATE.DIALTONE;
			tell(p, new NewCallEvent { info = info(p.call), state = p.state, globalCallManagerID = CALL_MANAGER_ID, globalCallID = p.call.id });
			setState(p, CALLSTATE.DIALING);
			setState(p, CALLSTATE.PROCEEDING);
		}

		/// <summary>A line is offered the call and rings.</summary>
		private void offer(Party p)
		{
			p.state = CALLSTATE.OFFERING;
			tell(p, new NewCallEvent { info = info(p.call), state = p.state, globalCallManagerID = CALL_MANAGER_ID, globalCallID = p.call.id });
			setState(p, CALLSTATE.ACCEPTED);
		}

		private void setState(Party p, int state)
		{
			p.state = state;
			tell(p, new CallStateChangedEvent { info = info(p.call), state = state });
		}

		/// <summary>A party's leg goes idle, and is closed at once unless told later; a call with no party left ends.</summary>
		private void idle(Party p, bool close)
		{
			p.call.parties.Remove(p);
			if (p.call.parties.Count == 0)
			{
				calls.Remove(p.call);
			}
			setState(p, CALLSTATE.IDLE);
			if (close)
			{
				closed(p);
			}
		}

		private void closed(Party p)
		{
			tell(p, new CallClosedEvent());
		}

		/// <summary>A party moves to another call; its leg now belongs to that call.</summary>
		private void move(Party p, Call to)
		{
			p.call.parties.Remove(p);
			p.call = to;
			to.parties.Add(p);
			tell(p, new CallGlobalCallIDChangedEvent { info = info(to), globalCallManagerID = CALL_MANAGER_ID, globalCallID = to.id });
		}

		/// <summary>
		/// A party has joined a call: each party there already is told it was added, and it is told
		/// of each of them.
		/// </summary>
		private void joined(Call call, Party added, Party controller)
		{
			foreach (Party p in call.parties.Where(o => o != added && o != controller || o == controller && call.reason == CONFERENCE).ToArray())
			{
				tell(p, conferenceEvent(call, p, added, controller));
				tell(added, conferenceEvent(call, added, p, controller));
			}
		}

		private ConferenceStateChangedEvent conferenceEvent(Call call, Party to, Party changed, Party controller)
		{
			return new ConferenceStateChangedEvent { conferenceStateChangedID = nextId(), globalCallManagerID = CALL_MANAGER_ID, globalCallID = call.id, modifyStatus = ADDED, changedParty = participant(changed), otherParties = call.parties.Where(o => o != to && o != changed).Select(participant).ToArray(), controller = participant(controller), reason = call.reason };
		}

		/// <summary>One party of a call takes another's place; the others are told the call's parties changed.</summary>
		private void replace(Call call, Party old, Party by)
		{
			by.call = call;
			call.parties.Add(by);
			if (call.calling == old)
			{
				call.calling = by;
			}
			if (call.called == old)
			{
				call.called = by;
			}
			foreach (Party p in call.parties.Where(o => o != old && o != by))
			{
				tell(p, new CallPartyInfoChangedEvent { info = info(call), callingPartyChanged = call.calling == by, calledPartyChanged = call.called == by });
			}
		}

		private Party connected(string line)
		{
			return legs(line).FirstOrDefault(p => p.state == CALLSTATE.CONNECTED) ?? throw new ArgumentException("No connected call on " + line);
		}

		private IEnumerable<Party> legs(string line)
		{
			return calls.SelectMany(c => c.parties).Where(p => p.phone != null && p.number == line);
		}

		private static IEnumerable<Party> distinctLines(IEnumerable<Party> parties)
		{
			return parties.GroupBy(p => p.number + ":" + p.partition).Select(g => g.First());
		}

		/// <summary>A new party for a number: a line of a phone (a new leg) or an outside number.</summary>
		internal Party party(string number)
		{
			foreach (KeyValuePair<string, LineInfo[]> phone in phones)
			{
				LineInfo line = phone.Value.FirstOrDefault(l => l.name == number);
				if (line != null)
				{
					return new Party { number = number, partition = line.partition, phone = phone.Key, name = number, callID = nextId() };
				}
			}
			return new Party { number = number, name = number };
		}

		private static CallInfo info(Call call)
		{
			return new CallInfo
			{
				reason = call.reason,
				callPresentable = true,
				callingParty = call.calling.number,
				callingPartyName = call.calling.name,
				callingPartyPartition = call.calling.partition,
				callingPartyDeviceName = call.calling.phone,
				callingPartyPi = true,
				callingPartyNamePi = true,
				unModifiedCallingParty = call.calling.number,
				calledParty = call.called.number,
				calledPartyName = call.called.name,
				calledPartyPartition = call.called.partition,
				calledPartyPi = true,
				calledPartyNamePi = true,
				unModifiedCalledParty = call.called.number,
				originalParty = call.called.number,
				originalPartyName = call.called.name,
				originalCalledPartyPartition = call.called.partition,
				originalCalledPartyPi = true,
				originalCalledPartyNamePi = true
			};
		}

		private static ParticipantInfo participant(Party p)
		{
			return new ParticipantInfo { number = p.number, name = p.name, partition = p.partition, numberPI = true, namePI = true, state = p.state, callManagerID = CALL_MANAGER_ID, callID = p.callID };
		}

		/// <summary>Sends a call event of a line's leg to every session that has the line open.</summary>
		private void tell(Party p, CallEvent e)
		{
			if (p.phone != null)
			{
				e.callID = p.callID;
				tell(p.number, p.partition, e);
			}
		}

		private void tell(string number, string partition, LineEvent e)
		{
			lock (sessions)
			{
				foreach (Session session in sessions.ToArray())
				{
					session.tell(number, partition, e);
				}
			}
		}
	}
}
