using com.sysavia.jtapi.phonepush;

namespace com.sysavia.jtapi.phonepush.example
{
	/// <summary>
	/// Watches a phone's calls as a program using phonepush does: adds a sentinel for the login,
	/// password and phone of the command line (servers from phonepush.servers) and, on each line it
	/// reads, prints the ringing lines, whether a call is active and its address; "monitor PHONE EXT
	/// MODE TONE" monitors the active call from a supervisor phone's extension (mode 1 silent, 2
	/// whisper; tone a TONEDIRECTION), "end" ends that; "quit" removes the sentinel and disconnects.
	/// The sentinel prints the call events itself.
	/// </summary>
	public static class SentinelWatcher
	{
		public static void main(string[] args)
		{
			string servers = java.lang.System.getProperty("phonepush.servers");
			if (args.Length != 3 || servers == null)
			{
				java.lang.System.@out.println("Usage: launcher -cp sentinel-example.dll -Dphonepush.servers=SERVERS com.sysavia.jtapi.phonepush.example.SentinelWatcher LOGIN PASSWORD PHONE");
				return;
			}
			JTAPICredential cred = new JTAPICredential(servers, args[0], args[1], args[2], 10000);
			try
			{
				JTAPISentinels.getInstance().AddSentinel(cred);
				JTAPISentinel sentinel = JTAPISentinels.getInstance().GetSentinel(cred);
				java.lang.System.@out.println("Watching " + args[2] + "; a line shows its calls, monitor PHONE EXT MODE TONE and end monitor, quit ends.");
				string line;
				while ((line = global::System.Console.ReadLine()) != null && line.Trim() != "quit")
				{
					string[] words = line.Trim().Split(' ');
					try
					{
						if (words[0] == "monitor" && words.Length == 5)
						{
							sentinel.monitorCall(words[1], words[2], int.Parse(words[3]), int.Parse(words[4]));
							java.lang.System.@out.println("Monitoring from " + words[2] + ".");
						}
						else if (words[0] == "end")
						{
							sentinel.endMonitorCall();
							java.lang.System.@out.println("Monitoring ended.");
						}
					}
					catch (java.lang.Exception e)
					{
						java.lang.System.@out.println(e.getMessage());
					}
					java.lang.System.@out.println("Ringing lines: " + sentinel.getRingingLines());
					java.lang.System.@out.println(sentinel.isTerminalConnectionActive() ? "Call active on " + sentinel.getActiveConnectionAddress() + "." : "No call active.");
				}
				JTAPISentinels.getInstance().RemoveSentinel(cred);
			}
			catch (java.lang.Exception e)
			{
				java.lang.System.@out.println(java.lang.Throwable.instancehelper_toString(e));
			}
			finally
			{
				JTAPIPhonePush.disconnectAll();
			}
		}
	}
}
