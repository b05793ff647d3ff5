using com.sysavia.jtapi.phonepush;

namespace com.sysavia.jtapi.phonepush.example
{
	/// <summary>
	/// Watches a phone's calls as a program using phonepush does: adds a sentinel for the login,
	/// password and phone of the command line (servers from phonepush.servers) and, on each line it
	/// reads, prints the ringing lines, whether a call is active and its address; "quit" removes the
	/// sentinel and disconnects. The sentinel prints the call events itself.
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
				java.lang.System.@out.println("Watching " + args[2] + "; a line shows its calls, quit ends.");
				string line;
				while ((line = global::System.Console.ReadLine()) != null && line.Trim() != "quit")
				{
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
