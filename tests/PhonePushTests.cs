/*
 * Covers phone push from the credential down to the device. withManager gives each test a running
 * CTI Manager built from a settings file, and whatever the test does, it disconnects every push
 * session and removes the file afterwards. The tests check the sample client's output and the
 * messages testCredential returns when no provider or terminal can be had. They also check how
 * providers are keyed and shared per server and login, and when a terminal is found in a login's
 * domain or created for it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using com.calranex.jtapi.extensions;
using com.sysavia.jtapi.phonepush;
using javax.telephony;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>Phone push against the stand-in CTI Manager, and the rules beneath it.</summary>
	[Collection("console")]
	public class PhonePushTests
	{
		/// <summary>Exposes the worker's steps: the providers in service, the terminal in service.</summary>
		private sealed class Worker : JTAPIWorker
		{
			internal java.util.List providers(JTAPICredential cred) { return getProviders(cred); }
			internal CalranexTerminal terminal(JTAPICredential cred) { return getTerminal(cred); }
		}

		/// <summary>
		/// Used by the other test classes as well. The finally block drops all push sessions before
		/// stopping the manager they talk to, then deletes the settings file.
		/// </summary>
		internal static void withManager(string settings, Action<ctimanager.CtiManager> action)
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, settings);
			ctimanager.CtiManager manager = new ctimanager.CtiManager(file);
			manager.start();
			try
			{
				action(manager);
			}
			finally
			{
				JTAPIPhonePush.disconnectAll();
				manager.stop();
				File.Delete(file);
			}
		}

		private static JTAPICredential credential(string servers, string login, string phone)
		{
			return new JTAPICredential(servers, login, "pw", phone, 1000);
		}

		[Fact]
		public void TestClientChecksThePhoneThenPushesThreeKeys()
		{
			// The sample client reads its server list from the phonepush.servers system property.
			// The manager records each key the client pushes as device name plus data, in order.
			string printed = VersionToolTests.Run(() => withManager("user demo_account <password> SEP3C5EC30DCC2D\nphone SEP3C5EC30DCC2D 1001\n", manager =>
			{
				java.lang.System.setProperty("phonepush.servers", "127.0.0.1");
				TestClient.main(new string[0]);
				Assert.Equal(new[] { "SEP3C5EC30DCC2D: Key:KeyPad1", "SEP3C5EC30DCC2D: Key:KeyPad2", "SEP3C5EC30DCC2D: Key:KeyPad3" }, manager.getDeviceData());
			}));
			// VersionToolTests.Run returns what the client printed, so the success line is checked
			// after the manager has stopped.
			Assert.Contains("\nSUCCEEDED: the terminal \"SEP3C5EC30DCC2D\" is in service", printed);
		}

		[Fact]
		public void ACheckThatFailsReturnsTheFailuresMessage()
		{
			// Nothing listens: no provider could be created.
			Assert.StartsWith("Attempted to create JTAPI provider on 127.0.0.1 but", JTAPIPhonePush.testCredential(credential("127.0.0.1", "alice", "SEP0001")));
			withManager("user alice pw SEP0001 SEP0002\nunregistered SEP0002\n", manager =>
			{
				// A device outside the login's domain is reported by name in the returned text,
				// not thrown.
				Assert.Equal("The terminal \"SEP0009\" is not found in the provider's domain.", JTAPIPhonePush.testCredential(credential("127.0.0.1", "alice", "SEP0009")));
				// A phone that never comes into service: the timeout, once it has passed.
				Stopwatch watch = Stopwatch.StartNew();
				Assert.Equal("The terminal \"SEP0002\" did not enter in-service state after 1 seconds. (Current state: 0)", JTAPIPhonePush.testCredential(credential("127.0.0.1", "alice", "SEP0002")));
				Assert.InRange(watch.ElapsedMilliseconds, 1000, 5000);
			});
		}

		[Fact]
		public void ProvidersAreKeyedByServerAndLoginAndReusedWhileOpen()
		{
			// A semicolon-separated server list gives one provider key per server, in list order,
			// each joined to the login with a double colon.
			JTAPICredential cred = credential("127.0.0.2;127.0.0.1", "alice", "SEP0001");
			java.util.Iterator keys = cred.toProviderKeys().iterator();
			Assert.Equal("127.0.0.2::alice", keys.next());
			Assert.Equal("127.0.0.1::alice", keys.next());
			Assert.False(keys.hasNext());
			// The connection string for one server appends login and password as named fields
			// after a semicolon.
			Assert.Equal("127.0.0.1;login=alice;passwd=pw", cred.toConnectionString("127.0.0.1"));
			withManager("user alice pw SEP0001 SEP0002\n", manager =>
			{
				// Nothing listens on 127.0.0.2: only the provider of 127.0.0.1 is in the list.
				java.util.List providers = new Worker().providers(cred);
				Assert.Equal(1, providers.size());
				Provider provider = (Provider)providers.get(0);
				Assert.Equal(Provider.__Fields.IN_SERVICE, provider.getState());
				// The same server and login, for another phone: the open provider again.
				Assert.Same(provider, new Worker().providers(credential("127.0.0.1", "alice", "SEP0002")).get(0));
			});
		}

		[Fact]
		public void TerminalsAreFoundInTheLoginsDomainOrCreatedForAnyDeviceLogin()
		{
			// The settings give the first login one phone and make the second a superprovider with
			// no phones of its own. The second phone belongs to no login.
			withManager("user alice pw SEP0001\nuser super pw\nsuperprovider super\nphone SEP0001 1001\nphone SEP0002 2001\n", manager =>
			{
				CalranexProvider provider = (CalranexProvider)new Worker().providers(credential("127.0.0.1", "alice", "SEP0001")).get(0);
				Assert.Equal("SEP0001", provider.getTerminal("SEP0001").getName());
				Assert.Equal("1001", provider.getAddress("1001").getName());
				// Outside its login's devices the provider neither finds nor creates a terminal,
				// and its capabilities report that it cannot observe any terminal.
				Assert.ThrowsAny<InvalidArgumentException>(() => provider.getTerminal("SEP0002"));
				Assert.False(((CalranexProviderCapabilities)provider.getCapabilities()).canObserveAnyTerminal());
				Assert.ThrowsAny<InvalidArgumentException>(() => provider.createTerminal("SEP0002"));

				// A login that may control any device gets the terminal made, and it comes into service.
				CalranexTerminal terminal = new Worker().terminal(credential("127.0.0.1", "super", "SEP0002"));
				Assert.Equal(CalranexTerminal.__Fields.IN_SERVICE, terminal.getState());
				// The created terminal is registered with its provider, so a lookup by name
				// returns the same object. Data sent to it reaches the manager under the device
				// name.
				Assert.Same(terminal, terminal.getProvider().getTerminal("SEP0002"));
				terminal.sendData("Key:KeyPad1");
				Assert.Equal(new[] { "SEP0002: Key:KeyPad1" }, manager.getDeviceData());
			});
		}
	}
}
