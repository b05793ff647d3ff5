/*
 * Tests call monitoring from two sides against a running CTI Manager. The first goes straight
 * through the call object, where a refused request surfaces as an exception carrying the server's
 * error code. The second goes through a sentinel, which checks its own preconditions before asking
 * the manager to monitor. Each test runs inside PhonePushTests.withManager and removes the
 * observers or sentinel it added in a finally block.
 */
using System.Diagnostics;
using System.Linq;
using com.calranex.jtapi;
using com.calranex.jtapi.extensions;
using com.sysavia.jtapi.phonepush;
using javax.telephony;
using javax.telephony.events;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>Call monitoring through a sentinel, against the stand-in CTI Manager.</summary>
	[Collection("console")]
	public class MonitorTests
	{
		/// <summary>
		/// One login controls three phones with one line each. The last entry marks the line that
		/// the second test expects never to enter service, so it exercises the monitor's address
		/// timeout.
		/// </summary>
		private const string SETTINGS = "heartbeat 600\nuser alice pw SEP0001 SEP0003 SEP0004\nphone SEP0001 1001\nphone SEP0003 3001\nphone SEP0004 4001\noutofservice 4001\n";

		/// <summary>
		/// Opens getTerminal to the test, and as an AddressObserver it can observe the supervisor's
		/// address while the test waits for that address to reach service.
		/// </summary>
		private sealed class Worker : JTAPIWorker, AddressObserver
		{
			internal CalranexTerminal terminal(JTAPICredential cred) { return getTerminal(cred); }

			public void addressChangedEvent(AddrEv[] eventList) { }
		}

		[Fact]
		public void ARefusedMonitorRequestCarriesTheServersErrorNamedByTheDecoder()
		{
			PhonePushTests.withManager(SETTINGS, manager =>
			{
				Worker worker = new Worker();
				CalranexTerminal watched = worker.terminal(new JTAPICredential("127.0.0.1", "alice", "pw", "SEP0001", 1000));
				CalranexTerminal supervisor = worker.terminal(new JTAPICredential("127.0.0.1", "alice", "pw", "SEP0003", 1000));
				Recorder recorder = new Recorder();
				watched.addCallObserver(recorder);
				Address address = watched.getProvider().getAddress("3001");
				address.addObserver(worker);
				try
				{
					SentinelTests.WaitFor(() => ((CalranexAddress)address).getState() == CalranexAddress.__Fields.IN_SERVICE);
					// The call still rings: the CTI Manager monitors only a connected call.
					manager.ring("5551234", "1001");
					SentinelTests.WaitFor(() => watched.getTerminalConnections() != null && watched.getTerminalConnections().Any(tc => tc.getState() == TerminalConnection.__Fields.RINGING));
					TerminalConnection ringing = watched.getTerminalConnections().First(tc => tc.getState() == TerminalConnection.__Fields.RINGING);
					CalranexCall call = (CalranexCall)watched.getProvider().createCall();
					// A fresh call from the provider is passed along with the ringing connection,
					// and the request is expected to reach the manager and be refused there rather
					// than fail locally.
					InvalidStateExceptionImpl e = Assert.Throws<InvalidStateExceptionImpl>(() => call.startMonitor(supervisor, address, ringing, 1, 2));
					Assert.Equal(unchecked((int)0x8CCC0013), e.getErrorCode());
					Assert.Equal("CTIERR_CALL_REFUSED", e.getErrorName());
					Assert.Equal("The CTI Manager refused the request on the call", e.getErrorDescription());
					// The exception's decoder also names codes other than the one it holds. A code
					// it does not know, such as 7, gets a generic description containing the
					// number.
					Assert.Equal("CTIERR_UNKNOWN_CALL", e.getErrorName(unchecked((int)0x8CCC0012)));
					Assert.Equal("Unknown error 7", e.getErrorDescription(7));
				}
				finally
				{
					address.removeObserver(worker);
					watched.removeCallObserver(recorder);
				}
			});
		}

		private sealed class Recorder : java.lang.Object, CallObserver
		{
			public void callChangedEvent(CallEv[] eventList) { }
		}

		[Fact]
		public void ASupervisorMonitorsTheActiveCallUntilTheSessionEnds()
		{
			PhonePushTests.withManager(SETTINGS, manager =>
			{
				JTAPICredential cred = new JTAPICredential("127.0.0.1", "alice", "pw", "SEP0001", 1000);
				JTAPISentinels.getInstance().AddSentinel(cred);
				JTAPISentinel sentinel = JTAPISentinels.getInstance().GetSentinel(cred);
				try
				{
					// Before any call is answered the sentinel has no active terminal connection,
					// and with no monitor running endMonitorCall fails too. Both report through
					// the exception message.
					Assert.Equal("No active terminal connection to monitor.", Assert.ThrowsAny<java.lang.Exception>(() => sentinel.monitorCall("SEP0003", "3001", 1, 2)).getMessage());
					Assert.Equal("Call monitor is not running.", Assert.ThrowsAny<java.lang.Exception>(() => sentinel.endMonitorCall()).getMessage());
					manager.ring("5551234", "1001");
					manager.answer("1001");
					// monitorCall needs an active terminal connection, so the test waits until the
					// answered call gives one.
					SentinelTests.WaitFor(() => sentinel.isTerminalConnectionActive());
					sentinel.monitorCall("SEP0003", "3001", 1, 2);
					// The manager reports each running monitor as one line naming the supervisor's
					// line, the monitored line and the call ID.
					Assert.Matches("^3001 monitors 1001 \\(call \\d+\\)$", Assert.Single(manager.getMonitors()));
					sentinel.endMonitorCall();
					// The monitor ends asynchronously, so the list is polled until empty. A second
					// end then finds no monitor running.
					SentinelTests.WaitFor(() => manager.getMonitors().Length == 0);
					Assert.Equal("Call monitor is not running.", Assert.ThrowsAny<java.lang.Exception>(() => sentinel.endMonitorCall()).getMessage());
					// A supervisor line that never comes into service: the address timeout, once it has passed.
					Stopwatch watch = Stopwatch.StartNew();
					Assert.Equal("Timeout occured: The monitored address DN \"4001\" did not enter in-service state after 1 seconds.", Assert.ThrowsAny<java.lang.Exception>(() => sentinel.monitorCall("SEP0004", "4001", 1, 2)).getMessage());
					// The lower bound shows the sentinel waited out the one-second timeout in the
					// message, and the upper bound allows for a slow machine.
					Assert.InRange(watch.ElapsedMilliseconds, 1000, 5000);
				}
				finally
				{
					JTAPISentinels.getInstance().RemoveSentinel(cred);
				}
			});
		}
	}
}
