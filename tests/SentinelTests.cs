/*
 * Plays scripted calls through the manager that withManager starts from SETTINGS, and checks what
 * a sentinel registered for one login sees: ringing lines, the active connection and its address,
 * and the console lines printed meanwhile. A second test checks that a login can only be watched
 * on a phone it controls. Sentinels live in the JTAPISentinels singleton, so each test removes
 * what it adds.
 */
using System;
using System.Diagnostics;
using System.Threading;
using com.sysavia.jtapi.phonepush;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>Call watch: calls played by the stand-in CTI Manager, seen through a sentinel.</summary>
	[Collection("console")]
	public class SentinelTests
	{
		internal const string SETTINGS = "heartbeat 600\nuser alice pw SEP0001\nphone SEP0001 1001 1002:Internal\nphone SEP0002 2001\n";

		/// <summary>Waits up to 5 s for the condition, then asserts it.</summary>
		internal static void WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// Polls every 20 ms; the final assert evaluates the condition once more, so a
			// condition that turns true just after the deadline still passes.
			while (!condition() && watch.ElapsedMilliseconds < 5000)
			{
				Thread.Sleep(20);
			}
			Assert.True(condition());
		}

		[Fact]
		public void APlayedCallRingsIsAnsweredAndDroppedWhileASecondLineRings()
		{
			string printed = VersionToolTests.Run(() => PhonePushTests.withManager(SETTINGS, manager =>
			{
				JTAPICredential cred = new JTAPICredential("127.0.0.1", "alice", "pw", "SEP0001", 5000);
				JTAPISentinels.getInstance().AddSentinel(cred);
				JTAPISentinel sentinel = JTAPISentinels.getInstance().GetSentinel(cred);
				try
				{
					manager.ring("5551234", "1001");
					manager.ring("5559876", "1002");
					WaitFor(() => sentinel.getRingingLines().size() == 2);
					Assert.False(sentinel.isTerminalConnectionActive());
					manager.answer("1001");
					WaitFor(() => sentinel.getRingingLines().ToString() == "[1002]");
					Assert.True(sentinel.isTerminalConnectionActive());
					Assert.Equal("1001", sentinel.getActiveConnectionAddress());
					// The second caller gives up while its call still rings.
					manager.drop("5559876");
					WaitFor(() => sentinel.getRingingLines().isEmpty());
					manager.drop("1001");
					WaitFor(() => !sentinel.isTerminalConnectionActive());
					Assert.Equal("", sentinel.getActiveConnectionAddress());
				}
				finally
				{
					// Removing in finally keeps a failed assertion from leaving the sentinel in
					// the shared singleton for later tests.
					JTAPISentinels.getInstance().RemoveSentinel(cred);
				}
			}));
			string[] expected = { "Connection created.", "Ringing out on (1001).", "Phone ringing on (1001).", "Phone ringing on (1002).", "Connected.", "Connection active.", "Disconnected.", "Terminal dropped." };
			foreach (string line in expected)
			{
				// Carriage returns are stripped so the check holds with either line ending;
				// Contains checks each line's presence, not their order.
				Assert.Contains(line + "\n", printed.Replace("\r", ""));
			}
		}

		[Fact]
		public void APhoneTheLoginDoesNotControlFailsAddSentinel()
		{
			PhonePushTests.withManager(SETTINGS, manager =>
			{
				JTAPICredential cred = new JTAPICredential("127.0.0.1", "alice", "pw", "SEP0002", 1000);
				java.lang.Exception e = Assert.ThrowsAny<java.lang.Exception>(() => JTAPISentinels.getInstance().AddSentinel(cred));
				Assert.Equal("The terminal \"SEP0002\" is not found in the provider's domain.", e.getMessage());
				Assert.Null(JTAPISentinels.getInstance().GetSentinel(cred));
			});
		}
	}
}
