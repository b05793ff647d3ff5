/*
 * Checks the CTI message layer in memory. Messages are written through MessageOutputStream into a
 * byte sink and read back from the same bytes, and a ResponseTable is fed responses from another
 * thread to show that waiters are matched by sequence number. Sink and Source are minimal
 * byte-at-a-time streams over a list and an array. Lines is a trace that keeps only single-string
 * lines, so the test can count what the table traced.
 */
using System.Collections.Generic;
using System.Threading;
using com.calranex.cti.client.implementation;
using com.calranex.cti.protocol;
using Xunit;

namespace Calranex.Tests
{
	public class ProtocolTests
	{
		private sealed class Sink : java.io.OutputStream
		{
			internal readonly List<byte> bytes = new List<byte>();
			public override void write(int b) { bytes.Add((byte)b); }
		}

		private sealed class Source : java.io.InputStream
		{
			private readonly byte[] bytes;
			private int pos;
			internal Source(byte[] bytes) { this.bytes = bytes; }
			/// <summary>
			/// Returns -1 once the bytes run out, which the reader turns into EOFException after
			/// the last message.
			/// </summary>
			public override int read() { return pos < bytes.Length ? bytes[pos++] : -1; }
		}

		internal sealed class Lines : com.calranex.services.tracing.Trace
		{
			internal readonly List<string> lines = new List<string>();
			public void println(string str) { lines.Add(str); }
			public void setDefaultMnemonic(string str) { }
			public void println(string str1, string str2) { }
			public bool isEnabled() { return true; }
			public int getType() { return 0; }
			public string getSubFacility() { return null; }
			public void println(object obj) { }
			public void println(string str, object obj) { }
			public string getName() { return "test"; }
		}

		[Fact]
		public void EveryFieldTypeSurvivesTheRoundTrip()
		{
			ProviderEventFilter filter = new ProviderEventFilter { deviceRegistered = true, deviceMultiMediaCapabilityChangedNotify = true };
			// The fields cover a negative number, non-ASCII text with an embedded NUL, bytes above
			// 127, a filter with some flags set, nulls, and an empty array, so each field type is
			// encoded and decoded.
			ProviderOpenRequest open = new ProviderOpenRequest(-7, "127.0.0.1", "ver\u00e9\u20ac\0", "bob", new byte[] { 0, 200, 255 }, filter, null, 30, 0, 5, "CalranexJTAPI", 2, null, 0, true, new byte[0], null);
			GetMonitorDNFetchResponse fetch = new GetMonitorDNFetchResponse { sequenceNumber = 9, more = true, dninfo = new[] { new DNInfo { name = "5001", partition = "P" }, null } };
			Sink sink = new Sink();
			MessageOutputStream output = new MessageOutputStream(sink);
			output.writeMessage(open);
			output.writeMessage(fetch);
			output.writeMessage(new ExistingCallEvent { lineID = 3, callID = 4, cause = 5, info = new com.calranex.cti.protocol.CallInfo { callingParty = "1001" } });
			output.writeMessage(new LineTransferEndedEvent { idleCallIDs = new[] { 8, -1 } });
			output.writeMessage(new Heartbeat());

			MessageInputStream input = new MessageInputStream(new Source(sink.bytes.ToArray()));
			ProviderOpenRequest openRead = (ProviderOpenRequest)input.readMessage();
			Assert.Equal(-7, openRead.sequenceNumber);
			Assert.Equal("ver\u00e9\u20ac\0", openRead.qbeClientVersion);
			Assert.Equal("bob", openRead.login.unicodedisplayName);
			Assert.Equal(new byte[] { 0, 200, 255 }, openRead.password);
			// Flags not set before writing read back as false.
			Assert.True(openRead.filter.deviceRegistered && !openRead.filter.deviceUnregistered && openRead.filter.deviceMultiMediaCapabilityChangedNotify);
			Assert.Null(openRead.applicationID);
			Assert.Equal(new[] { 30, 5, 2 }, new[] { openRead.desiredServerHeartbeatTime, openRead.cmAssignedApplicationID, openRead.applicationPriority });
			Assert.True(openRead.requestOldDeviceLineFetch);
			// An empty array and a null one stay distinct after the round trip.
			Assert.Empty(openRead.encryptedKey);
			Assert.Null(openRead.encryptedToken);
			GetMonitorDNFetchResponse fetchRead = (GetMonitorDNFetchResponse)input.readMessage();
			Assert.Equal(9, fetchRead.sequenceNumber);
			Assert.True(fetchRead.more);
			Assert.Equal(2, fetchRead.dninfo.Length);
			Assert.Equal("5001/P", fetchRead.dninfo[0].name + "/" + fetchRead.dninfo[0].partition);
			// A null element of an object array survives too, and the array keeps its length.
			Assert.Null(fetchRead.dninfo[1]);
			ExistingCallEvent existing = (ExistingCallEvent)input.readMessage();
			Assert.Equal(new[] { 3, 4, 5 }, new[] { existing.lineID, existing.callID, existing.cause });
			Assert.Equal("1001", existing.info.callingParty);
			Assert.Equal(new[] { 8, -1 }, ((LineTransferEndedEvent)input.readMessage()).idleCallIDs);
			Assert.IsType<Heartbeat>(input.readMessage());
			// Reading past the last message throws rather than returning null.
			Assert.Throws<java.io.EOFException>(() => input.readMessage());
		}

		[Fact]
		public void ResponsesFindTheirRequestBySequenceNumber()
		{
			Lines trace = new Lines();
			ResponseTable table = new ResponseTable(null, trace);
			ProviderGetCapabilitiesResponse answer = new ProviderGetCapabilitiesResponse { sequenceNumber = 5 };
			// Only numbers registered with expectResponse are waited for; 6 is never registered.
			table.expectResponse(5);
			table.expectResponse(7);
			// The responses arrive after 100 ms on another thread, with the unexpected 6 before
			// the awaited 5, so waitForResponse must block and then pick out its own.
			new Thread(() => { Thread.Sleep(100); table.responseReceived(new ProviderOpenResponse { sequenceNumber = 6 }); table.responseReceived(answer); }).Start();
			Assert.Same(answer, table.waitForResponse(5, 5000));
			// A registered number with no answer returns null once its 50 ms wait ends, so the
			// late response 7 finds no waiter.
			Assert.Null(table.waitForResponse(7, 50));
			table.responseReceived(new ProviderOpenResponse { sequenceNumber = 7 });
			// The two traced lines are the unmatched responses 6 and 7, in arrival order; the
			// matched response 5 is not traced.
			Assert.Equal(2, trace.lines.Count);
			Assert.Contains(" response 6: ", trace.lines[0]);
			Assert.Contains(" response 7: ", trace.lines[1]);
		}
	}
}
