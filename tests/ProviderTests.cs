/*
 * Opens the CTI provider against a running CTI Manager and checks a whole session: open, device
 * listing, opening one device, device data, close, and the threads it leaves behind. withManager
 * here puts the manager on the provider's well-known server port with one login and two phones,
 * then stops it and deletes its settings after the action. Trace settings come from a jtapi.ini in
 * a temporary working directory that is restored at once. Because the process has one trace
 * module, each test ends by removing its trace writers.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using com.calranex.cti.client;
using com.calranex.cti.client.implementation;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>The CTI provider against the stand-in CTI Manager.</summary>
	[Collection("console")]
	public class ProviderTests
	{
		/// <summary>
		/// Records only what the tests check: Conditions for provider in service, device in service
		/// and device closed, plus a text log of out-of-service and close events. The log is
		/// appended under a lock because these events come from the provider's threads.
		/// </summary>
		private sealed class Listener : java.lang.Object, ICCNProviderEvents, ICCNDeviceEvents
		{
			internal readonly com.calranex.cti.util.Condition inService = new com.calranex.cti.util.Condition();
			internal readonly com.calranex.cti.util.Condition deviceInService = new com.calranex.cti.util.Condition();
			internal readonly com.calranex.cti.util.Condition deviceClosed = new com.calranex.cti.util.Condition();
			internal readonly StringBuilder heard = new StringBuilder();

			public bool getDeviceRegisteredEnabled() { return true; }
			public void ProviderInService() { inService.set(); }
			public void ProviderOutOfService(int reason) { lock (heard) heard.Append("out of service " + reason + ";"); }
			public void ProviderCapabilityChanged(ProviderCapability capability) { }
			public void DeviceRestricted(ICCNDevice device, int reason) { }
			public void LineRestricted(ICCNDevice device, ICCNLine line, int reason) { }
			public void DeviceActivated(ICCNDevice device) { }
			public void LineActivated(ICCNDevice device, ICCNLine line) { }
			public void FeatureActivated(int featureID, string deviceName, string dialedDigits, string calledParty, string callingParty, string lastRedirectingParty, string originalCalledPartition, string calledPartition, string callingPartition, string lastRedirectingPartition, string reserved, string globalizedCallingParty) { }
			public void ProviderDeviceConfigurationChanged_V2(ICCNDevice device, CCNRemoteDestinationInfo[] remoteDestinations) { }
			public void DeviceInService(ICCNDevice device) { deviceInService.set(); }
			public void DeviceOutOfService(ICCNDevice device, int reason) { }
			public void DeviceClosed(ICCNDevice device, int reason) { lock (heard) heard.Append(device.getName() + " closed " + reason + ";"); deviceClosed.set(); }
		}

		private static T withManager<T>(Func<ctimanager.CtiManager, T> action)
		{
			string settings = Path.GetTempFileName();
			// SEP0001 has a second line with a partition, listed as 1002/Internal. A line without
			// one lists an empty partition.
			File.WriteAllText(settings, "port " + Provider.WELL_KNOWN_SERVER_PORT + "\nheartbeat 600\nuser alice s3cret SEP0001 SEP0002\nphone SEP0001 1001 1002:Internal\nphone SEP0002 2001\n");
			ctimanager.CtiManager manager = new ctimanager.CtiManager(settings);
			manager.start();
			try
			{
				return action(manager);
			}
			finally
			{
				manager.stop();
				File.Delete(settings);
			}
		}

		/// <summary>
		/// Builds an unopened provider for the fixed login, where servers is a semicolon-separated
		/// list that Open tries in turn.
		/// </summary>
		private static Provider provider(string servers, string password)
		{
			Provider provider = new Provider(new com.calranex.cti.util.CTITraceModule());
			provider.setServerName(servers);
			provider.setLogin("alice");
			provider.setPassword(password);
			provider.setAppInfo("tests");
			return provider;
		}

		[Fact]
		public void ProviderOpensListsPhonesOpensOneSendsDataAndCloses()
		{
			// The provider traces as jtapi.ini in the working directory says: here to the console.
			string dir = Path.Combine(Path.GetTempPath(), "jtapi-provider-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string saved = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(dir);
			File.WriteAllText("jtapi.ini", "UseJavaConsoleTrace=true\nTraces=DEBUG\nDebugging=CTIIMPL_DEBUGGING\n");
			Listener listener = new Listener();
			Provider cti = null;
			try
			{
				// The process has one trace module: this jtapi.ini's settings are set on it.
				VersionToolTests.Run(() => (cti = provider("127.0.0.1", "s3cret")).getTraceModule().setTraceSettings(new CtiClientProperties()));
			}
			finally
			{
				Directory.SetCurrentDirectory(saved);
				Directory.Delete(dir, true);
			}
			string printed = VersionToolTests.Run(() => withManager(manager =>
			{
				cti.setFIPSCompliant(true);
				cti.Open(listener);
				// The condition is already set when Open returns, so test() is checked without
				// waiting.
				Assert.True(listener.inService.test());
				Assert.True(cti.isFIPSCompliant());

				StringBuilder devices = new StringBuilder();
				Device phone = null;
				for (java.util.Enumeration e = cti.EnumerateDevices(); e.hasMoreElements();)
				{
					Device device = (Device)e.nextElement();
					devices.Append(device.getName()).Append(":");
					for (java.util.Enumeration lines = device.EnumerateLines(); lines.hasMoreElements();)
					{
						ICCNLine line = (ICCNLine)lines.nextElement();
						devices.Append(" ").Append(line.getName()).Append("/").Append(line.getPartition());
					}
					devices.Append(";");
					phone = device.getName() == "SEP0001" ? device : phone;
				}
				string listed = devices.ToString();
				// Each device ends with a semicolon, so splitting leaves one more piece than there
				// are devices: two devices give three pieces.
				Assert.Equal(2, listed.Split(';').Length - 1);
				Assert.Contains("SEP0002: 2001/;", listed);
				Assert.Contains("1002/Internal", listed);

				phone.Open(listener, 0);
				// Device open is asynchronous, so the in-service event is awaited for up to 10 s.
				Assert.True(listener.deviceInService.waitTrue(10000));
				phone.SendDeviceDataObject(Encoding.UTF8.GetBytes("Key:KeyPad1"), 0);
				Assert.Equal(new[] { "SEP0001: Key:KeyPad1" }, manager.getDeviceData());

				cti.Close();
				// The receive thread may be the one that ends the session: its device events can follow Close.
				listener.deviceClosed.waitTrue(5000);
				Assert.Contains("SEP0001 closed " + DEVICECLOSEREASON.PROVIDER_CLOSING + ";", listener.heard.ToString());
				Assert.DoesNotContain("out of service", listener.heard.ToString());
				// Close must stop every worker thread. Each is read by reflection and joined for
				// up to 5 s.
				foreach (string name in new[] { "receiveThread", "eventThread", "clientHeartbeatThread", "serverHeartbeatWatch", "queueWatch", "retryThread" })
				{
					java.lang.Thread thread = (java.lang.Thread)typeof(Provider).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cti);
					thread.join(5000);
					Assert.False(thread.isAlive(), name + " still runs");
				}
				return 0;
			}));
			// Detaches the console writer from the shared module, so later tests do not print this
			// provider's trace.
			cti.getTraceModule().getTraceWriterManager().removeAllTraceWriters();
			Assert.Contains("SEP0001: Key:KeyPad1", printed);
			// With only CTIIMPL_DEBUGGING chosen, the connect message is traced under CTI:CTIIMPL
			// and nothing appears under CTI:MISC.
			Assert.Contains("CTI:CTIIMPL 127.0.0.1(tests) connected to CTIManager version", printed);
			Assert.DoesNotContain("CTI:MISC", printed);
		}

		[Fact]
		public void OpenTriesTheServersInTurnAndStopsAtARefusal()
		{
			// Every provider of the process traces through its one module, into one file.
			string dir = Path.Combine(Path.GetTempPath(), "jtapi-provider-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string saved = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(dir);
			// The file trace goes into the run subdirectory of the trace path, named from base pp
			// and extension txt, so the first file is pp0.txt.
			File.WriteAllText("jtapi.ini", "UseFileTrace=true\nUseSameDir=true\nTracePath=" + dir + "\nTraceDirectory=run\nFileNameBase=pp\nFileNameExtension=txt\nTraces=DEBUG\nDebugging=CTI_DEBUGGING;CTIIMPL_DEBUGGING\n");
			Provider failover = provider("127.0.0.2;127.0.0.1", "s3cret");
			failover.getTraceModule().setTraceSettings(new CtiClientProperties());
			Directory.SetCurrentDirectory(saved);
			withManager(manager =>
			{
				// Nothing listens on 127.0.0.2: the next server of the list opens.
				failover.Open(new Listener());
				Assert.Equal("127.0.0.1", failover.getCurrentServerName());
				failover.Close();

				// A refusal ends the open at once, with the server's code and reason.
				CCNException refused = Assert.Throws<CCNException>(() => provider("127.0.0.1;127.0.0.2", "wrong").Open(new Listener()));
				// Open does not go on to the second server of the list after the refusal, and the
				// exception carries the server's code.
				Assert.Equal(unchecked((int)0x8CCC0050), refused.getHResult());
				Assert.Contains("Wrong password", refused.getMessage());

				// No server at all: the failure of the last one.
				CCNException unreachable = Assert.Throws<CCNException>(() => provider("127.0.0.2", "s3cret").Open(new Listener()));
				Assert.Equal(unchecked((int)0xDEADBEEF), unreachable.getHResult());
				return 0;
			});
			failover.getTraceModule().getTraceWriterManager().removeAllTraceWriters();
			string text = File.ReadAllText(Path.Combine(dir, "run", "pp0.txt"));
			Directory.Delete(dir, true);
			Assert.DoesNotContain("\0", text);
			// A traced exception goes on over several lines; the entries are numbered without a gap.
			string[] lines = Array.FindAll(text.Split('\n'), line => Regex.IsMatch(line, "^[0-9]+: "));
			for (int i = 0; i < lines.Length; i++)
			{
				Assert.StartsWith(i + ": ", lines[i]);
			}
			Assert.Equal(3, Array.FindAll(lines, line => line.Contains("Opening server")).Length);
		}
	}
}
