// Stand-in for the CTI Manager, the server that commands the phones: it listens on 127.0.0.1,
// speaks the project's wire format through the project's own protocol classes and streams, and
// serves the users, phones and lines of a small settings file (see README.md). It prints and keeps
// the data pushed to a phone. It plays calls on its phones' lines (Calls.cs) from its console or
// from a test, and answers its clients' line and call requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using com.calranex.cti.protocol;

namespace ctimanager
{
	public sealed partial class CtiManager
	{
		/// <summary>A user of the settings file: its password and the phones it controls.</summary>
		internal sealed class User
		{
			internal string password;
			internal string[] phones;
		}

		internal readonly Dictionary<string, User> users = new Dictionary<string, User>();
		internal readonly Dictionary<string, LineInfo[]> phones = new Dictionary<string, LineInfo[]>();
		internal readonly HashSet<string> unregistered = new HashSet<string>();
		internal readonly HashSet<string> outOfService = new HashSet<string>();
		internal readonly HashSet<string> superproviders = new HashSet<string>();
		// Every handle names this server.
		internal const int CALL_MANAGER_ID = 1;

		internal string version = "ctimanager";
		internal int heartbeat = 30;
		private int port = com.calranex.cti.client.implementation.Provider.WELL_KNOWN_SERVER_PORT;

		// The server's own key pair; the public half goes out as the certificate at init.
		private readonly RSACryptoServiceProvider key = new RSACryptoServiceProvider(2048);
		internal readonly byte[] certificate;

		private java.net.ServerSocket server;
		private readonly List<Session> sessions = new List<Session>();
		private readonly List<string> deviceData = new List<string>();
		private int lastId;

		/// <summary>
		/// Reads the settings file: one setting a line, a keyword and its values separated by
		/// blanks, '#' to the end of the line a comment.
		///   port N                     the port to listen on (0: any free one)
		///   version TEXT               the version the server reports
		///   heartbeat SECONDS          the heartbeat interval, each way
		///   user LOGIN PASSWORD PHONE...   a user and the phones it controls
		///   phone NAME LINE...         a phone and its lines, each NUMBER or NUMBER:PARTITION
		///   unregistered NAME...       phones that open but never come into service
		///   outofservice NUMBER...     lines that open but never come into service
		///   superprovider LOGIN...     users that may control any phone, not only their own
		///   park NUMBER...             park numbers, each NUMBER or NUMBER:PARTITION
		///   parkmonitor LOGIN...       users that may watch the park numbers
		/// </summary>
		public CtiManager(string settingsFile)
		{
			certificate = key.ExportCspBlob(false);
			foreach (string text in File.ReadAllLines(settingsFile))
			{
				int hash = text.IndexOf('#');
				string[] words = (hash < 0 ? text : text.Substring(0, hash)).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length < 2)
				{
					continue;
				}
				switch (words[0])
				{
					case "port":
						port = int.Parse(words[1]);
						break;
					case "version":
						version = string.Join(" ", words, 1, words.Length - 1);
						break;
					case "heartbeat":
						heartbeat = int.Parse(words[1]);
						break;
					case "user":
						users[words[1]] = new User { password = words.Length > 2 ? words[2] : "", phones = words.Skip(3).ToArray() };
						break;
					case "superprovider":
						superproviders.UnionWith(words.Skip(1));
						break;
					case "unregistered":
						unregistered.UnionWith(words.Skip(1));
						break;
					case "tls":
						tlsSetting(settingsFile, words);
						break;
					case "outofservice":
						outOfService.UnionWith(words.Skip(1));
						break;
					case "phone":
						phones[words[1]] = words.Skip(2).Select(lineInfo).ToArray();
						break;
					case "park":
						parkNumbers.AddRange(words.Skip(1).Select(lineInfo));
						break;
					case "parkmonitor":
						parkMonitors.UnionWith(words.Skip(1));
						break;
					default:
						throw new FormatException(settingsFile + ": unknown setting \"" + words[0] + "\"");
				}
			}
		}

		/// <summary>A line as NUMBER or NUMBER:PARTITION.</summary>
		private static LineInfo lineInfo(string word)
		{
			int colon = word.IndexOf(':');
			return new LineInfo { name = colon < 0 ? word : word.Substring(0, colon), partition = colon < 0 ? "" : word.Substring(colon + 1) };
		}

		/// <summary>Starts listening; returns the port.</summary>
		public int start()
		{
			server = new java.net.ServerSocket(port, 50, java.net.InetAddress.getByName("127.0.0.1"));
			port = server.getLocalPort();
			new Thread(() => accept(server)) { IsBackground = true, Name = "ctimanager accept" }.Start();
			Console.WriteLine("ctimanager: listening on 127.0.0.1:" + port);
			startTls();
			return port;
		}

		private void accept(java.net.ServerSocket listening)
		{
			while (true)
			{
				java.net.Socket socket;
				try
				{
					socket = listening.accept();
				}
				catch (java.io.IOException)
				{
					return;
				}
				Session session = new Session(this, socket);
				lock (sessions)
				{
					sessions.Add(session);
				}
				session.start();
			}
		}

		/// <summary>Stops listening and ends every session.</summary>
		public void stop()
		{
			server.close();
			tlsServer?.close();
			lock (sessions)
			{
				foreach (Session session in sessions.ToArray())
				{
					session.close();
				}
			}
		}

		internal void ended(Session session)
		{
			lock (sessions)
			{
				sessions.Remove(session);
			}
		}

		internal int nextId()
		{
			return Interlocked.Increment(ref lastId);
		}

		internal byte[] decrypt(byte[] data)
		{
			lock (key)
			{
				return key.Decrypt(data, true);
			}
		}

		/// <summary>Prints and keeps what was pushed to a phone, as "phone: text".</summary>
		internal void record(string phone, string text)
		{
			lock (deviceData)
			{
				deviceData.Add(phone + ": " + text);
			}
			Console.WriteLine(phone + ": " + text);
		}

		/// <summary>What was pushed to phones so far, each as "phone: text", in order.</summary>
		public string[] getDeviceData()
		{
			lock (deviceData)
			{
				return deviceData.ToArray();
			}
		}

		/// <summary>Prints what the server plays.</summary>
		private static void show(string text)
		{
			Console.WriteLine(text);
		}

		// The arguments each call command needs at least.
		private static readonly Dictionary<string, int> ARGUMENTS = new Dictionary<string, int> { { "ring", 2 }, { "answer", 1 }, { "drop", 1 }, { "transfer", 2 }, { "conference", 2 }, { "park", 1 }, { "pickup", 2 }, { "monitor", 4 } };

		/// <summary>Carries out a console command; false for quit.</summary>
		public bool command(string line)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			string arg1 = words.Length > 1 ? words[1] : null;
			string arg2 = words.Length > 2 ? words[2] : null;
			int needed;
			try
			{
				switch (words.Length == 0 || !ARGUMENTS.TryGetValue(words[0], out needed) || words.Length > needed ? (words.Length == 0 ? "" : words[0]) : "?")
				{
					case "":
						return true;
					case "quit":
						return false;
					case "ring":
						ring(arg1, arg2);
						return true;
					case "answer":
						answer(arg1);
						return true;
					case "drop":
						drop(arg1);
						return true;
					case "transfer":
						transfer(arg1, arg2);
						return true;
					case "conference":
						conference(arg1, arg2);
						return true;
					case "park":
						park(arg1, arg2);
						return true;
					case "pickup":
						pickup(arg1, arg2);
						return true;
					case "monitor":
						monitor(arg1, arg2, int.Parse(words[3]), int.Parse(words[4]));
						return true;
				}
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException)
			{
				Console.WriteLine(words[0] + ": " + e.Message);
				return true;
			}
			Console.WriteLine("commands: ring FROM LINE, answer LINE, drop NUMBER, transfer LINE TO, conference LINE TO, park LINE [PARK], pickup LINE PARK, monitor LINE MONITORED-LINE MODE TONE, quit");
			return true;
		}

		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("Usage: ctimanager SETTINGS-FILE");
				return 1;
			}
			CtiManager manager = new CtiManager(args[0]);
			manager.start();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (!manager.command(line))
				{
					manager.stop();
					return 0;
				}
			}
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
