/*
 * Runs a manual check against live JTAPI servers: it tests a credential and, only if the test
 * succeeds, presses three keypad keys on the phone. main just runs that check.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using Console = System.Console;
using cli = System;
using IKVM.Attributes;
using IKVM.Runtime;
using com.sysavia.jtapi.phonepush;
using java.io;
using java.lang;
using java.util;

namespace com.sysavia.jtapi.phonepush
{
	public class TestClient : java.lang.Object
	{
		
		[LineNumberTable(new byte[]
		{
			36, 101, 52, 198,
			103, 139, 109, 108,
			108, 255, 1, 86,
			101, 232, 60, 102,
			149, 101, 35, 68,
			133
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void keystrokesTest()
		{
			// Setting the phonepush.servers system property replaces the built-in
			// semicolon-separated server list; the last argument is a 10000 timeout, which the
			// messages show as 10 seconds.
			JTAPICredential jtapicredential = new JTAPICredential(java.lang.System.getProperty("phonepush.servers", "10.5.1.112;10.5.1.113"), "demo_account", "<password>", "SEP3C5EC30DCC2D", 10000);
			try
			{
				string text = JTAPIPhonePush.testCredential(jtapicredential);
				java.lang.System.@out.println(text);
				// The returned text's prefix decides success; keys are then sent one per call in
				// the order 1, 2, 3.
				if (java.lang.String.instancehelper_startsWith(text, "SUCCEEDED"))
				{
					JTAPIPhonePush.sendCommand(jtapicredential, "Key:KeyPad1");
					JTAPIPhonePush.sendCommand(jtapicredential, "Key:KeyPad2");
					JTAPIPhonePush.sendCommand(jtapicredential, "Key:KeyPad3");
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
				{
					throw;
				}
				java.lang.System.@out.println(Throwable.instancehelper_toString(ex2));
			}
			finally
			{
				// Runs after success, after a printed Java exception and after a rethrown non-Java
				// one alike, so disconnectAll is reached on every path.
				JTAPIPhonePush.disconnectAll();
			}
		}
		
		[LineNumberTable(new byte[]
		{
			159, 149, 231, 160,
			74
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void main(string[] args)
		{
			TestClient.keystrokesTest();
		}
		
		[LineNumberTable((ushort)3)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TestClient()
		{
		}
	}
}
