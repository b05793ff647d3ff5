using System.Collections.Generic;
using System.Linq;
using com.calranex.jtapi;
using com.calranex.jtapi.extensions;
using com.sysavia.jtapi.phonepush;
using javax.telephony;
using javax.telephony.events;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>The call engine: CTI call states played by the stand-in become JTAPI states and events.</summary>
	[Collection("console")]
	public class CallEngineTests
	{
		/// <summary>
		/// Subclassed only so that the tests can reach JTAPIWorker's getTerminal.
		/// </summary>
		private sealed class Worker : JTAPIWorker
		{
			internal CalranexTerminal terminal(JTAPICredential cred) { return getTerminal(cred); }
		}

		/// <summary>Records the batches of call events it is given.</summary>
		private sealed class Recorder : java.lang.Object, CallObserver
		{
			/// <summary>
			/// Written by the observer callback and read by the test's polling, so both sides lock
			/// on it.
			/// </summary>
			internal readonly List<CallEv[]> batches = new List<CallEv[]>();

			public void callChangedEvent(CallEv[] events)
			{
				lock (batches)
				{
					batches.Add(events);
				}
			}

			/// <summary>The events so far, each as NAME(address or terminal connection) META.</summary>
			internal string[] seen()
			{
				lock (batches)
				{
					// Flattens the batches in arrival order. A connection event shows its address
					// name inside the parentheses and any other event leaves them empty, as in
					// ConnCreatedEv(1001) META_CALL_STARTING.
					return batches.SelectMany(batch => batch).Select(ev => ev + "(" + (ev is ConnEv ? ((ConnEv)ev).getConnection().getAddress().getName() : "") + ") " + JTAPIDecoder.getMetaCode(ev.getMetaCode())).ToArray();
				}
			}
		}

		/// <summary>
		/// before runs on the manager ahead of addCallObserver, so whatever it sets up already
		/// exists when the observer attaches; the observer is removed in finally even if an
		/// assertion fails.
		/// </summary>
		private static void withTerminal(System.Action<ctimanager.CtiManager, CalranexTerminal, Recorder> action, System.Action<ctimanager.CtiManager> before = null)
		{
			PhonePushTests.withManager(SentinelTests.SETTINGS, manager =>
			{
				CalranexTerminal terminal = new Worker().terminal(new JTAPICredential("127.0.0.1", "alice", "pw", "SEP0001", 5000));
				before?.Invoke(manager);
				Recorder recorder = new Recorder();
				terminal.addCallObserver(recorder);
				try
				{
					action(manager, terminal, recorder);
				}
				finally
				{
					terminal.removeCallObserver(recorder);
				}
			});
		}

		[Fact]
		public void CallStatesGiveConnectionAndTerminalConnectionStatesWithCausesAndMetaCodes()
		{
			withTerminal((manager, terminal, recorder) =>
			{
				manager.ring("5551234", "1001");
				SentinelTests.WaitFor(() => recorder.seen().Length == 8);
				Assert.Equal(new[] { "CallActiveEv() META_CALL_STARTING", "ConnCreatedEv(1001) META_CALL_STARTING", "ConnInProgressEv(1001) META_CALL_STARTING", "ConnCreatedEv(5551234) META_CALL_STARTING", "ConnAlertingEv(1001) META_CALL_PROGRESS", "TermConnCreatedEv() META_CALL_PROGRESS", "TermConnRingingEv() META_CALL_PROGRESS", "ConnConnectedEv(5551234) META_CALL_PROGRESS" }, recorder.seen());
				// Within the second batch, the first event opens a new meta event and the next one
				// continues it.
				Assert.True(((EvImpl)recorder.batches[1][0]).isNewMetaEvent());
				Assert.False(((EvImpl)recorder.batches[1][1]).isNewMetaEvent());
				TerminalConnection ringing = terminal.getTerminalConnections().Single();
				// These are the raw call-control states of the ringing terminal connection and its
				// connection; after the answer they become 98 and 88.
				Assert.Equal(97, ((TerminalConnectionImpl)ringing).getCallControlState());
				Assert.Equal(83, ((ConnectionImpl)ringing.getConnection()).getCallControlState());

				manager.answer("1001");
				// 10 is the 8 ringing events plus the two from the answer.
				SentinelTests.WaitFor(() => recorder.seen().Length == 10);
				Assert.Equal(new[] { "ConnConnectedEv(1001) META_CALL_PROGRESS", "TermConnActiveEv() META_CALL_PROGRESS" }, recorder.seen().Skip(8));
				Assert.Equal(TerminalConnection.__Fields.ACTIVE, ringing.getState());
				Assert.Equal(98, ((TerminalConnectionImpl)ringing).getCallControlState());
				Assert.Equal(88, ((ConnectionImpl)ringing.getConnection()).getCallControlState());
				Assert.Equal(Call.__Fields.ACTIVE, ringing.getConnection().getCall().getState());

				// The far end hangs up (normal clearing): the call ends with its last parties.
				manager.drop("5551234");
				SentinelTests.WaitFor(() => recorder.seen().Length == 15);
				Assert.Equal(new[] { "ConnDisconnectedEv(5551234) META_CALL_ENDING", "TermConnDroppedEv() META_CALL_ENDING", "ConnDisconnectedEv(1001) META_CALL_ENDING", "CallInvalidEv() META_CALL_ENDING", "CallObservationEndedEv() META_UNKNOWN" }, recorder.seen().Skip(10));
				// Take(14) covers every event except the final CallObservationEndedEv, whose cause
				// is not checked.
				Assert.All(recorder.batches.SelectMany(batch => batch).Take(14), ev => Assert.Equal(Ev.__Fields.CAUSE_NORMAL, ev.getCause()));
				Assert.Equal(Call.__Fields.INVALID, ringing.getConnection().getCall().getState());
				// With no calls left, the terminal gives null, not an empty array.
				Assert.Null(terminal.getTerminalConnections());
			});
		}

		[Fact]
		public void TwoCallsOnOneLineAreTwoCallsAndOneIsAnswered()
		{
			withTerminal((manager, terminal, recorder) =>
			{
				manager.ring("5551234", "1001");
				// The second ring waits until the first call has reached the terminal.
				SentinelTests.WaitFor(() => terminal.getTerminalConnections() != null);
				manager.ring("5559876", "1001");
				SentinelTests.WaitFor(() => terminal.getTerminalConnections().Length == 2 && terminal.getTerminalConnections().All(tc => tc.getState() == TerminalConnection.__Fields.RINGING));
				TerminalConnection[] both = terminal.getTerminalConnections();
				// Two rings on one line make two distinct calls, not two connections in one call.
				Assert.NotSame(both[0].getConnection().getCall(), both[1].getConnection().getCall());
				Assert.All(both, tc => Assert.Equal("1001", tc.getConnection().getAddress().getName()));
				manager.answer("1001");
				SentinelTests.WaitFor(() => both.Any(tc => tc.getState() == TerminalConnection.__Fields.ACTIVE));
				// answer picks one of the two ringing calls and which one is not fixed, so the
				// test only demands that exactly one still rings.
				Assert.Single(both, tc => tc.getState() == TerminalConnection.__Fields.RINGING);
			});
		}

		[Fact]
		public void ACallDroppedWhileRingingDropsItsTerminalConnectionAndEnds()
		{
			withTerminal((manager, terminal, recorder) =>
			{
				manager.ring("5551234", "1001");
				SentinelTests.WaitFor(() => recorder.seen().Length == 8);
				manager.drop("5551234");
				// 13 is the 8 ringing events plus five ending ones, the same ending a connected
				// call gets when dropped.
				SentinelTests.WaitFor(() => recorder.seen().Length == 13);
				Assert.Equal(new[] { "ConnDisconnectedEv(5551234) META_CALL_ENDING", "TermConnDroppedEv() META_CALL_ENDING", "ConnDisconnectedEv(1001) META_CALL_ENDING", "CallInvalidEv() META_CALL_ENDING", "CallObservationEndedEv() META_UNKNOWN" }, recorder.seen().Skip(8));
				Assert.Null(terminal.getTerminalConnections());
			});
		}

		[Fact]
		public void ACallAlreadyConnectedWhenTheLineOpensIsTakenUpInItsState()
		{
			withTerminal((manager, terminal, recorder) =>
			{
				// The call was rung and answered before the observer attached, so it arrives as 7
				// events, all META_CALL_STARTING. There are no in-progress, alerting or ringing
				// steps, and the terminal connection is created already active.
				SentinelTests.WaitFor(() => recorder.seen().Length == 7);
				Assert.Equal(new[] { "CallActiveEv() META_CALL_STARTING", "ConnCreatedEv(1001) META_CALL_STARTING", "ConnCreatedEv(5551234) META_CALL_STARTING", "ConnConnectedEv(1001) META_CALL_STARTING", "TermConnCreatedEv() META_CALL_STARTING", "TermConnActiveEv() META_CALL_STARTING", "ConnConnectedEv(5551234) META_CALL_STARTING" }, recorder.seen());
				Assert.Equal(TerminalConnection.__Fields.ACTIVE, terminal.getTerminalConnections().Single().getState());
			}, manager =>
			{
				manager.ring("5551234", "1001");
				manager.answer("1001");
			});
		}
	}
}
