using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.calranex.jtapi.extensions;
using java.lang;

namespace com.sysavia.jtapi.phonepush
{
	/// <summary>
	/// Checks a credential and pushes commands to its phone. Each call works through a worker of its
	/// own, which waits for the providers and the phone to be in service.
	/// </summary>
	public class JTAPIPhonePush : JTAPIWorker
	{
		/// <summary>
		/// A text beginning "SUCCEEDED" when the providers and the phone come into service; else the
		/// message of the failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string testCredential(JTAPICredential cred)
		{
			JTAPIPhonePush worker = new JTAPIPhonePush();
			try
			{
				CalranexTerminal terminal = worker.getTerminal(cred);
				worker.release(terminal);
				return new StringBuilder().append("SUCCEEDED: the terminal \"").append(cred.getPhoneName()).append("\" is in service on \"").append(cred.getServerName()).append("\".").toString();
			}
			catch (java.lang.Exception e)
			{
				return e.getMessage() != null ? e.getMessage() : Throwable.instancehelper_toString(e);
			}
		}

		/// <summary>
		/// Pushes the command (a phone URI such as "Key:KeyPad1") to the credential's phone once it is
		/// in service.
		/// </summary>
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void sendCommand(JTAPICredential cred, string uri)
		{
			JTAPIPhonePush worker = new JTAPIPhonePush();
			CalranexTerminal terminal = worker.getTerminal(cred);
			try
			{
				terminal.sendData(uri);
			}
			finally
			{
				worker.release(terminal);
			}
		}

		/// <summary>
		/// Shuts every open provider down; the shutdown runs on a thread of its own.
		/// </summary>
		public static void disconnectAll()
		{
			JTAPIProviders.getInstance().disconnectAll();
		}
	}
}
