/*
 * Drives the preferences window without a display. Each test gets its own temporary working
 * directory holding the jtapi.ini that the window reads and writes, plus a security manager that
 * turns the window's exit into an exception. Private fields of jtprefsFrame are read by
 * reflection, and Click and Type call the first registered listener directly with a synthetic
 * event, so the window's own handlers run. The tests check what a save writes and whom it
 * notifies, how numbers are clamped and bad entries refused, how a security instance is stored and
 * reloaded, and how a language file fetched over TFTP relabels the window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using com.calranex.services.jtprefs;
using java.awt.@event;
using javax.swing;
using Xunit;

namespace Calranex.Tests
{
	/// <summary>The preferences window, driven through its listeners without a display.</summary>
	[Collection("console")]
	public class PrefsTests : IDisposable
	{
		/// <summary>Turns the window's exit after a save into an exception the window catches and prints.</summary>
		internal sealed class NoExit : java.lang.SecurityManager
		{
			public override void checkExit(int status)
			{
				// The process keeps running, and the message carries the status so a test can see
				// that a save ended with exit 0.
				throw new java.lang.SecurityException("exit " + status);
			}
		}

		private readonly string dir = Path.Combine(Path.GetTempPath(), "jtapi-prefs-" + Guid.NewGuid().ToString("N"));
		private readonly string saved = Directory.GetCurrentDirectory();

		/// <summary>
		/// Both the working directory and the security manager are process-wide. Dispose restores
		/// them, and the shared collection keeps these tests from running alongside the others that
		/// use the console and working directory.
		/// </summary>
		public PrefsTests()
		{
			Directory.CreateDirectory(dir);
			Directory.SetCurrentDirectory(dir);
			java.lang.System.setSecurityManager(new NoExit());
		}

		public void Dispose()
		{
			java.lang.System.setSecurityManager(null);
			Directory.SetCurrentDirectory(saved);
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Reads a private instance field by name. A wrong name makes GetField return null so the
		/// call throws, and a wrong T fails the cast.
		/// </summary>
		internal static T Field<T>(jtprefsFrame frame, string name)
		{
			return (T)typeof(jtprefsFrame).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frame);
		}

		internal static string Click(JButton button)
		{
			// Sends a one-click release at the origin to the first mouse listener and returns what
			// the handler printed, so a test can check the window's warnings and exit message.
			return VersionToolTests.Run(() => button.getMouseListeners()[0].mouseReleased(new MouseEvent(button, MouseEvent.MOUSE_RELEASED, 0, 0, 1, 1, 1, false)));
		}

		internal static void Type(JTextField field, string text, int key = 'A')
		{
			field.setText(text);
			// The text is set first because the handler reads the field on release. The default
			// key is a plain letter; the address test passes VK_ENTER, which adds the entry just
			// as the add button does.
			field.getKeyListeners()[0].keyReleased(new KeyEvent(field, KeyEvent.KEY_RELEASED, 0, 0, key, '\0'));
		}

		/// <summary>
		/// Binding to port 0 lets the system choose a free port. The socket closes on return, so
		/// the port is likely, but not certain, to stay free.
		/// </summary>
		private static int FreePort(SocketType type, ProtocolType protocol)
		{
			using (Socket probe = new Socket(AddressFamily.InterNetwork, type, protocol))
			{
				probe.Bind(new IPEndPoint(IPAddress.Loopback, 0));
				return ((IPEndPoint)probe.LocalEndPoint).Port;
			}
		}

		[Fact]
		public void SaveWritesTheWindowsSettingsAndNotifiesTheClient()
		{
			// This listener plays the client to be notified, and its port goes into jtapi.ini as
			// the notification port the window connects to after a save.
			TcpListener client = new TcpListener(IPAddress.Loopback, 0);
			client.Start();
			File.WriteAllText("jtapi.ini", "CTIManagers=cm1.example.net\nTraces=WARNING\nDebugging=\nJTAPINotificationPort=" + ((IPEndPoint)client.LocalEndpoint).Port + "\n");
			jtprefsFrame frame = new jtprefsFrame();
			JTextField address = Field<JTextField>(frame, "serverInput");
			Type(address, "cm2.example.net", KeyEvent.VK_ENTER);
			address.setText("127.0.0.1");
			Click(Field<JButton>(frame, "addButton"));
			address.setText("bad_host!");
			// A refused entry prints its error and clears the input box, while earlier entries
			// stay. dld still shows the last accepted one.
			Assert.Contains(": The entry holds a character that is not allowed.", Click(Field<JButton>(frame, "addButton")));
			Assert.Equal("", address.getText());
			Assert.Equal("127.0.0.1", Field<JTextField>(frame, "dld").getText());

			JCheckBox[] options = Field<JCheckBox[]>(frame, "dki");
			// options[2] stays disabled until the box in dkk at index dka is selected.
			Assert.False(options[2].isEnabled());
			Field<JCheckBox[]>(frame, "dkk")[Field<int>(frame, "dka")].setSelected(true);
			Assert.True(options[2].isEnabled());
			options[2].setSelected(true);
			options[4].setSelected(true);
			// The trace file size is typed in megabytes and saved in bytes: 5 becomes 5 × 1024 ×
			// 1024 = 5242880.
			Field<JTextField>(frame, "traceFileSizeField").setText("5");
			Field<JTextField>(frame, "providerRetryIntervalField").setText("120");
			// The save ends in exit 0, which NoExit turns into an exception that the window
			// catches and prints. The listener then receives the notification text before the
			// connection closes.
			Assert.Contains("caught exception java.lang.SecurityException: exit 0", Click(Field<JButton>(frame, "saveButton")));
			using (TcpClient notified = client.AcceptTcpClient())
			{
				Assert.Equal("jtpref", new StreamReader(notified.GetStream()).ReadToEnd());
			}
			client.Stop();

			// The version tool's -p option prints the saved settings. The server list keeps the
			// file's entry first, then the two added ones in order, and chosen options are joined
			// with semicolons.
			string settings = VersionToolTests.Run(() => CalranexJtapiVersion.main(new[] { "-p" }));
			Assert.Contains("\nCTIManagers=cm1.example.net;cm2.example.net;127.0.0.1\n", settings);
			Assert.Contains("\nTraces=WARNING;DEBUG\nDebugging=CTI_DEBUGGING;PROTOCOL_DEBUGGING\n", settings);
			Assert.Contains("\nTraceFileSize=5242880\n", settings);
			Assert.Contains("\nProviderRetryInterval=120\n", settings);
		}

		[Fact]
		public void SaveClampsNumbersAndRefusesBadEntries()
		{
			File.WriteAllText("jtapi.ini", "JTAPINotificationPort=0\n");
			jtprefsFrame frame = new jtprefsFrame();
			Field<JTextField>(frame, "numTraceFilesField").setText("5000");
			Field<JTextField>(frame, "providerRetryIntervalField").setText("1");
			Field<JTextField>(frame, "heartbeatIntervalField").setText("1000");
			Field<JTextField>(frame, "providerOpenTimeoutField").setText("-1");
			Field<JTextField>(frame, "wakeupIntervalField").setText("7");
			Click(Field<JButton>(frame, "saveButton"));
			// Out-of-range numbers are clamped to the nearest bound: 5000 trace files become 1000,
			// a retry interval of 1 becomes 5, a heartbeat of 1000 becomes 300, and a timeout of
			// -1 becomes 10.
			string ini = File.ReadAllText("jtapi.ini");
			Assert.Contains("\nNumTraceFiles=1000\n", ini);
			Assert.Contains("\nProviderRetryInterval=5\n", ini);
			Assert.Contains("\nDesiredServerHeartbeatInterval=300\n", ini);
			Assert.Contains("\nProviderOpenRequestTimeout=10\n", ini);
			// Periodic wakeup is off, so its interval is not written.
			Assert.Contains("\nPeriodicWakeupInterval=50\n", ini);

			// Once dlk is selected the typed wakeup interval is written, with 7 raised to 10 and 0
			// trace files raised to 2.
			Field<JCheckBox>(frame, "dlk").setSelected(true);
			Field<JTextField>(frame, "numTraceFilesField").setText("0");
			Click(Field<JButton>(frame, "saveButton"));
			ini = File.ReadAllText("jtapi.ini");
			Assert.Contains("\nNumTraceFiles=2\n", ini);
			Assert.Contains("\nPeriodicWakeupInterval=10\n", ini);

			Field<JTextField>(frame, "ctiRequestTimeoutField").setText("soon");
			// A non-number or a disallowed character refuses the whole save with a warning, so the
			// file keeps what the previous save wrote.
			Assert.Contains("Warning: A number box holds something that is not a number.", Click(Field<JButton>(frame, "saveButton")));
			Field<JTextField>(frame, "ctiRequestTimeoutField").setText("15");
			Field<JTextField>(frame, "traceDirectoryField").setText("a\\b");
			Assert.Contains("Log file destination: The entry holds a character that is not allowed.", Click(Field<JButton>(frame, "saveButton")));
			Assert.Equal(ini, File.ReadAllText("jtapi.ini"));
		}

		[Fact]
		public void SecurityInstanceIsSavedAndDeleted()
		{
			File.WriteAllText("jtapi.ini", "JTAPINotificationPort=0\n");
			jtprefsFrame frame = new jtprefsFrame();
			// The button is enabled only after security is on and the user name and instance ID
			// are typed through the key listeners, which re-check them.
			Assert.False(Field<JButton>(frame, "certificateButton").isEnabled());
			Field<JTextField>(frame, "certificatePathField").setText(dir);
			Field<JCheckBox>(frame, "securityEnabledBox").setSelected(true);
			Type(Field<JTextField>(frame, "userField"), "demo_account");
			Type(Field<JTextField>(frame, "instanceIdField"), "1");
			Assert.True(Field<JButton>(frame, "certificateButton").isEnabled());
			Click(Field<JButton>(frame, "certificateButton"));
			// Pressing the certificate button writes the instance at once, without the save
			// button, as numbered entries starting at index 0.
			Assert.Contains("\nSecurity.0.UserName=demo_account\nSecurity.0.InstanceID=1\n", File.ReadAllText("jtapi.ini"));
			Assert.Contains("\nSecurity.0.CertificatePath=" + dir + "\n", File.ReadAllText("jtapi.ini"));

			// A new window fills the instance's fields once its user and ID are typed.
			jtprefsFrame again = new jtprefsFrame();
			Type(Field<JTextField>(again, "userField"), "demo_account");
			Type(Field<JTextField>(again, "instanceIdField"), "1");
			Assert.Equal(dir, Field<JTextField>(again, "certificatePathField").getText());
			Assert.True(Field<JCheckBox>(again, "securityEnabledBox").isSelected());
			Click(Field<JButton>(again, "deleteInstanceButton"));
			// Deleting the instance removes every Security. entry from the file and clears the
			// path box.
			Assert.DoesNotContain("Security.", File.ReadAllText("jtapi.ini"));
			Assert.Equal("", Field<JTextField>(again, "certificatePathField").getText());
		}

		[Fact]
		public void LanguageIsFetchedFromTheTftpServerAndRelabelsTheWindow()
		{
			// The port is free and left unbound, so the first fetch gets no answer.
			int port = FreePort(SocketType.Dgram, ProtocolType.Udp);
			File.WriteAllText("jtapi.ini", "Traces=DEBUG\nLanguageTFTPServerIP=127.0.0.1:" + port + "\n");
			jtprefsFrame frame = new jtprefsFrame();
			JComboBox languages = Field<JComboBox>(frame, "languageList");
			Assert.Contains("Warning: The locale file could not be fetched from the TFTP server: no answer from 127.0.0.1:" + port,
				VersionToolTests.Run(() => languages.setSelectedItem("German")));
			// A failed fetch prints a warning and puts the selection back to English.
			Assert.Equal("English", languages.getSelectedItem());

			string served = Path.Combine(dir, "tftp");
			Directory.CreateDirectory(served);
			// The long comment line makes the file larger than one 512-byte TFTP block, so the
			// fetch has to read more than one block.
			File.WriteAllText(Path.Combine(served, "JTPrefs_German.properties"), "KEY_LANGUAGE=German\nKEY_DEBUG=Fehlersuche\nKEY_SAVE=Speichern\n" + new string('#', 600) + "\n");
			// in.tftpd runs in the foreground (-L), serves the directory given by -s, and listens
			// on the chosen port. It is killed once the selection returns, so the fetch must
			// finish inside setSelectedItem.
			Process tftpd = Process.Start(new ProcessStartInfo("/usr/sbin/in.tftpd", "-L -s " + served + " -a 127.0.0.1:" + port) { UseShellExecute = false });
			try
			{
				languages.setSelectedItem("German");
			}
			finally
			{
				tftpd.Kill();
			}
			Assert.Equal("Speichern", Field<JButton>(frame, "saveButton").getText());
			JCheckBox debug = Field<JCheckBox[]>(frame, "dkk")[Field<int>(frame, "dka")];
			Assert.Equal("Fehlersuche", debug.getText());
			// Relabelling keeps the state that Traces=DEBUG in jtapi.ini gave the debug box, and
			// unselecting it disables options[0].
			Assert.True(debug.isSelected());
			debug.setSelected(false);
			Assert.False(Field<JCheckBox[]>(frame, "dki")[0].isEnabled());
			// The choice is kept: the next window opens in German, from the fetched file.
			Assert.Equal("Speichern", Field<JButton>(new jtprefsFrame(), "saveButton").getText());
		}
	}
}
