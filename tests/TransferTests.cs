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
	/// <summary>Transfers, conferences and park numbers played by the stand-in CTI Manager.</summary>
	[Collection("console")]
	public class TransferTests
	{
		private const string SETTINGS = "heartbeat 600\nuser alice pw SEP0001 SEP0002\nphone SEP0001 1001\nphone SEP0002 2001\npark 7001\nparkmonitor alice\n";

		/// <summary>Records the events a terminal's call observers and its provider's observers get.</summary>
		private sealed class Recorder : java.lang.Object, CallObserver, ProviderObserver
		{
			private readonly List<Ev> events = new List<Ev>();

			public void callChangedEvent(CallEv[] eventList)
			{
				lock (events)
				{
					events.AddRange(eventList);
				}
			}

			public void providerChangedEvent(ProvEv[] eventList)
			{
				lock (events)
				{
					events.AddRange(eventList);
				}
			}

			internal List<T> all<T>()
			{
				lock (events)
				{
					return events.OfType<T>().ToList();
				}
			}
		}

		private sealed class Worker : JTAPIWorker
		{
			internal CalranexTerminal terminal(JTAPICredential cred) { return getTerminal(cred); }
		}

		/// <summary>Watches SEP0002 (line 2001) while 5551234 calls 1001, which answers; then runs the play.</summary>
		private static void watch(string settings, System.Action<ctimanager.CtiManager, CalranexTerminal, Recorder> play)
		{
			PhonePushTests.withManager(settings, manager =>
			{
				CalranexTerminal terminal = new Worker().terminal(new JTAPICredential("127.0.0.1", "alice", "pw", "SEP0002", 5000));
				Recorder recorder = new Recorder();
				terminal.addCallObserver(recorder);
				terminal.getProvider().addObserver(recorder);
				try
				{
					manager.ring("5551234", "1001");
					manager.answer("1001");
					play(manager, terminal, recorder);
				}
				finally
				{
					terminal.getProvider().removeObserver(recorder);
					terminal.removeCallObserver(recorder);
				}
			});
		}

		/// <summary>The phone's active terminal connection's call, and the names of that call's connected parties.</summary>
		private static string activeCall(CalranexTerminal terminal, out Call call)
		{
			TerminalConnection active = (terminal.getTerminalConnections() ?? new TerminalConnection[0]).FirstOrDefault(tc => tc.getState() == TerminalConnection.__Fields.ACTIVE);
			call = active == null ? null : active.getConnection().getCall();
			if (call == null)
			{
				return "";
			}
			return string.Join(" ", ((CallImpl)call).getConnections().Where(c => c.getState() == Connection.__Fields.CONNECTED).Select(c => c.getAddress().getName()).OrderBy(n => n));
		}

		[Fact]
		public void AConsultTransferEndsWithTheTargetOnTheFinalCall()
		{
			watch(SETTINGS, (manager, terminal, recorder) =>
			{
				manager.transfer("1001", "2001");
				SentinelTests.WaitFor(() => recorder.all<CalranexTransferEndEv>().Count == 1);
				CalranexTransferStartEv start = Assert.Single(recorder.all<CalranexTransferStartEv>());
				CalranexTransferEndEv end = recorder.all<CalranexTransferEndEv>()[0];
				Assert.True(end.isSuccess());
				Assert.Same(start.getFinalCall(), end.getFinalCall());
				Assert.Equal("1001", start.getTransferControllerAddress().getName());
				// The consult call the watched phone answered is gone; its leg is on the final call with the caller.
				Assert.Contains(recorder.all<CallInvalidEv>(), e => e.getCall() == start.getTransferredCall());
				Call call;
				Assert.Equal("2001 5551234", activeCall(terminal, out call));
				Assert.Same(end.getFinalCall(), call);
			});
		}

		[Fact]
		public void AConferenceMergesTheConsultCallIntoTheHeldOne()
		{
			watch(SETTINGS, (manager, terminal, recorder) =>
			{
				manager.conference("1001", "2001");
				Call call = null;
				SentinelTests.WaitFor(() => activeCall(terminal, out call) == "1001 2001 5551234");
				// The parties joined the call as a conference: their connections came with meta code 133, META_CALL_MERGING.
				Assert.Contains(recorder.all<ConnCreatedEv>(), e => e.getConnection().getCall() == call && e.getMetaCode() == 133);
			});
		}

		[Fact]
		public void AParkedCallAndItsPickupReachTheProvidersObservers()
		{
			watch(SETTINGS, (manager, terminal, recorder) =>
			{
				manager.park("1001", "7001");
				manager.pickup("2001", "7001");
				SentinelTests.WaitFor(() => recorder.all<CalranexProvCallParkEv>().Count == 2);
				Assert.Equal(new[] { "PARKSTATUS.PARKED 7001 5551234", "PARKSTATUS.RETRIEVED 7001 5551234" }, recorder.all<CalranexProvCallParkEv>().Select(e => com.calranex.cti.client.CTITrace.parkState(e.getParkState()) + " " + e.getParkDN() + " " + e.getParkedParty()));
				// The phone that picked the call up is in it.
				Call call;
				SentinelTests.WaitFor(() => activeCall(terminal, out call) != "");
			});
		}
	}
}
