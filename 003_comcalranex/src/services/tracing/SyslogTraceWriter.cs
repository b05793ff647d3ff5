using global::System;
using global::java.io;
using global::java.lang;
using global::java.net;
using Console = global::System.Console;

namespace com.calranex.services.tracing
{
	public sealed class SyslogTraceWriter : BaseTraceWriter
	{
		private DatagramSocket socket;

		private int serverPort;

		private InetAddress collectorAddress;

		private static string LOCAL_HOST_BY_NAME;

		private static string LOCAL_HOST_BY_NUMBER;

		private static byte[] getBytes(string messageString, int messageNumber)
		{
			return null;
		}

		protected internal override void doClose()
		{
		}

		protected internal override void doPrintln(string message, int messageNumber)
		{
		}

		public static void main(string[] args)
		{
		}

		static SyslogTraceWriter()
		{
			LOCAL_HOST_BY_NAME = "UNSET";
			LOCAL_HOST_BY_NUMBER = "UNSET";
		}
	}
}
