using System;
using System.IO;
using com.calranex.cti.client.implementation;
using com.calranex.services.CAPFClient.client;
using com.calranex.services.CAPFClient.client.implementation;
using com.calranex.services.jtprefs;
using com.sysavia.jtapi.phonepush;
using javax.swing;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>Certificate enrolment with the stand-in CAPF server, and the TLS provider open it enables.</summary>
	[Collection("console")]
	public class CertificateTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own folder; the console
		/// collection keeps these tests from running in parallel with others in it, which matters
		/// because the current directory is shared by the whole process.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "jtapi-tls-" + Guid.NewGuid().ToString("N"));
		private readonly string saved = Directory.GetCurrentDirectory();

		public CertificateTests()
		{
			Directory.CreateDirectory(dir);
			Directory.SetCurrentDirectory(dir);
		}

		public void Dispose()
		{
			JTAPIPhonePush.disconnectAll();
			// Restoring the old directory first means dir is no longer the current one when it is
			// deleted.
			Directory.SetCurrentDirectory(saved);
			Directory.Delete(dir, true);
		}

		/// <summary>A CAPF server whose CA is in folder, knowing demo_account's instance 1 by "12345";
		/// it also issues a certificate for the CTI Manager's TLS port.</summary>
		private capfserver.CapfServer capf(string folder)
		{
			Directory.CreateDirectory(folder);
			// port 0 lets start pick a free port and return it; the user line gives demo_account
			// instance 1 the code 12345, which the first test writes into jtapi.ini.
			File.WriteAllText(Path.Combine(folder, "capf.conf"), "port 0\nkeysize 1024\nca ca.p12 pw\nservercert cti.p12 pw 127.0.0.1\nuser demo_account 1 12345\n");
			return new capfserver.CapfServer(Path.Combine(folder, "capf.conf"));
		}

		private static void writeIni(int capfPort, string authenticationString)
		{
			// The certificate store goes into certs under the current folder, with the passphrase
			// secret, and TLS is turned on.
			File.WriteAllText("jtapi.ini", "Security.0.UserName=demo_account\nSecurity.0.InstanceID=1\nSecurity.0.AuthorizationCode=" + authenticationString
				+ "\nSecurity.0.CAPFServer=127.0.0.1\nSecurity.0.CAPFServerPort=" + capfPort + "\nSecurity.0.CertificatePath=certs\nSecurity.0.CertStorePassphrase=secret\nSecurity.0.TLSEnabled=true\n");
		}

		/// <summary>Runs action with a CTI Manager whose TLS port shows the certificate in folder's cti.p12.</summary>
		private static void withManager(string folder, Action<ctimanager.CtiManager> action)
		{
			// The manager listens on port 0, and its TLS port,
			// Provider.WELL_KNONW_TLS_SERVER_PORT, presents the folder's cti.p12.
			File.WriteAllText("cti.conf", "port 0\nuser demo_account <password> SEP3C5EC30DCC2D\nphone SEP3C5EC30DCC2D 1001\ntls " + Provider.WELL_KNONW_TLS_SERVER_PORT + " " + Path.Combine(folder, "cti.p12") + " pw\n");
			ctimanager.CtiManager manager = new ctimanager.CtiManager("cti.conf");
			manager.start();
			try
			{
				action(manager);
			}
			finally
			{
				// Push connections are closed before the manager they point at stops.
				JTAPIPhonePush.disconnectAll();
				manager.stop();
			}
		}

		[Fact]
		public void TestClientEnrolsOpensOverTlsThenReusesTheCertificate()
		{
			capfserver.CapfServer server = capf(Path.Combine(dir, "ca"));
			writeIni(server.start(), "12345");
			try
			{
				withManager(Path.Combine(dir, "ca"), manager =>
				{
					java.lang.System.setProperty("phonepush.servers", "127.0.0.1");
					// Run returns what the action printed, and that includes the CAPF server's own
					// messages.
					string first = VersionToolTests.Run(() => TestClient.main(new string[0]));

					Assert.Contains("capfserver: issued to demo_account:1: subject CN=demo_account,OU=1", first);
					Assert.Contains("\nSUCCEEDED: the terminal \"SEP3C5EC30DCC2D\" is in service", first);
					Assert.Equal(3, manager.getDeviceData().Length);
					// The second run finds the certificate already in certs, so the CAPF server
					// prints nothing.
					string second = VersionToolTests.Run(() => TestClient.main(new string[0]));
					Assert.Contains("\nSUCCEEDED", second);
					Assert.DoesNotContain("capfserver", second);
				});
			}
			finally
			{
				server.stop();
			}
		}

		[Fact]
		public void EnrolmentRefusalsReachTheProviderOpenAndTheStatus()
		{
			capfserver.CapfServer server = capf(Path.Combine(dir, "ca"));
			int port = server.start();
			writeIni(port, "54321");
			try
			{
				// 54321 is not demo_account's code, so the refusal reason reaches both the open's
				// result and the server's output, and no certificate store is created.
				string printed = VersionToolTests.Run(() => Assert.Contains("Certificate enrolment of demo_account:1 with CAPF server 127.0.0.1 failed: CAPF_REASON_AUTH_FAIL (wrong authentication string for demo_account:1)",
					JTAPIPhonePush.testCredential(new JTAPICredential("127.0.0.1", "demo_account", "<password>", "SEP3C5EC30DCC2D", 1000))));
				Assert.Contains("capfserver: refused demo_account:1: CAPF_REASON_AUTH_FAIL", printed);
				Assert.False(Directory.Exists("certs"));
			}
			finally
			{
				server.stop();
			}
			// Nobody listens any more.
			CAPFClientMgrImpl client = new CAPFClientMgrImpl();
			com.calranex.services.CAPFClient.CAPFCertInstallStatus status = client.installCertificate("127.0.0.1", port, "demo_account", "1", "12345", "certs", "secret");
			Assert.False(status.isSuccess());
			Assert.Equal(CAPFReason.CAPF_REASON_RESOURCE_NOT_AVAILABLE, status.getReason());
		}

		[Fact]
		public void TheTlsPortRefusesACertificateFromAnotherCA()
		{
			capfserver.CapfServer other = capf(Path.Combine(dir, "other"));
			// The client enrols with the other CA while the CTI Manager's TLS certificate comes
			// from ca, so the TLS open fails authentication.
			writeIni(other.start(), "12345");
			try
			{
				// Built only for its ca folder, from which withManager takes cti.p12; this server
				// is never started.
				capf(Path.Combine(dir, "ca"));
				withManager(Path.Combine(dir, "ca"), manager => Assert.Contains("(127.0.0.1::demo_account: Authentication failed",
					JTAPIPhonePush.testCredential(new JTAPICredential("127.0.0.1", "demo_account", "<password>", "SEP3C5EC30DCC2D", 1000))));
				// Enrolment still happened once: the certificate file exists even though the TLS
				// open was refused.
				Assert.Single(Directory.GetFiles("certs"));
				// With no CTI Manager, the open fails with the refused connection.
				Assert.Contains("(127.0.0.1::demo_account: Connection refused", JTAPIPhonePush.testCredential(new JTAPICredential("127.0.0.1", "demo_account", "<password>", "SEP3C5EC30DCC2D", 1000)));
			}
			finally
			{
				other.stop();
			}
		}

		[Fact]
		public void TheWindowsCertificateUpdateShowsTheResult()
		{
			capfserver.CapfServer server = capf(Path.Combine(dir, "ca"));
			int port = server.start();
			// Reset to null in finally, since the security manager is process-wide.
			java.lang.System.setSecurityManager(new PrefsTests.NoExit());
			try
			{
				// The ini holds only a notification port of 0, so the certificate settings come
				// from the fields set below.
				File.WriteAllText("jtapi.ini", "JTAPINotificationPort=0\n");
				jtprefsFrame frame = new jtprefsFrame();
				PrefsTests.Type(PrefsTests.Field<JTextField>(frame, "userField"), "demo_account");
				PrefsTests.Type(PrefsTests.Field<JTextField>(frame, "instanceIdField"), "1");
				PrefsTests.Field<JTextField>(frame, "capfServerField").setText("127.0.0.1");
				PrefsTests.Field<JTextField>(frame, "capfPortField").setText(port.ToString());
				PrefsTests.Field<JTextField>(frame, "certificatePathField").setText("certs");
				PrefsTests.Field<JTextField>(frame, "authorizationCodeField").setText("1234");
				// The wrong code 1234 makes the button report the refusal; retyping 12345 then
				// succeeds and leaves one file in certs.
				Assert.Contains("Save and update certificate: The certificate was not updated: CAPF_REASON_AUTH_FAIL (wrong authentication string for demo_account:1)",
					PrefsTests.Click(PrefsTests.Field<JButton>(frame, "certificateButton")));
				PrefsTests.Field<JTextField>(frame, "authorizationCodeField").setText("12345");
				Assert.Contains("Save and update certificate: The certificate was updated.", PrefsTests.Click(PrefsTests.Field<JButton>(frame, "certificateButton")));
				Assert.Single(Directory.GetFiles("certs"));
			}
			finally
			{
				java.lang.System.setSecurityManager(null);
				server.stop();
			}
		}
	}
}
