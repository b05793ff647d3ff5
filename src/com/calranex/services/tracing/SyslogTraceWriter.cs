/*
 * Sends each numbered trace line as one UDP datagram to a collector's host and port, from a socket
 * on any free local port. The local host's name and address are looked up once per process, by the
 * first instance, and put into every datagram. Nothing is buffered, so flush does nothing, and
 * close closes the socket.
 */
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

		public SyslogTraceWriter(string collector, int port, int[] traceLevels) : base(traceLevels, "SyslogTraceWriter", "Trace to the syslog collector " + collector + ":" + port)
		{
			collectorAddress = InetAddress.getByName(collector);
			serverPort = port;
			socket = new DatagramSocket();
			// "UNSET" is the marker left by the static constructor, and once it is replaced, later
			// instances skip the lookup.
			if (LOCAL_HOST_BY_NAME == "UNSET")
			{
				InetAddress localHost = InetAddress.getLocalHost();
				LOCAL_HOST_BY_NAME = localHost.getHostName();
				LOCAL_HOST_BY_NUMBER = localHost.getHostAddress();
			}
		}

		/// <summary>
		/// The datagram text: "number: host/address: message".
		/// </summary>
		private static byte[] getBytes(string messageString, int messageNumber)
		{
			// The text is turned into bytes with the platform's default character set.
			return java.lang.String.instancehelper_getBytes(messageNumber + ": " + LOCAL_HOST_BY_NAME + "/" + LOCAL_HOST_BY_NUMBER + ": " + messageString);
		}

		protected internal override void doClose()
		{
			socket.close();
		}

		/// <summary>
		/// Sends the line as one datagram; a line that cannot be sent is dropped.
		/// </summary>
		protected internal override void doPrintln(string message, int messageNumber)
		{
			byte[] bytes = getBytes(message, messageNumber);
			try
			{
				socket.send(new DatagramPacket(bytes, bytes.Length, collectorAddress, serverPort));
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// Sends each argument after the collector's host and port as a trace line.
		/// </summary>
		public static void main(string[] args)
		{
			if (args.Length < 2)
			{
				java.lang.System.err.println("Usage: SyslogTraceWriter host port [line ...]");
				return;
			}
			// A port that is not a number throws NumberFormatException from parseInt before any
			// socket opens.
			SyslogTraceWriter writer = new SyslogTraceWriter(args[0], Integer.parseInt(args[1]), new int[] { Trace.__Fields.INFORMATIONAL });
			for (int i = 2; i < args.Length; i++)
			{
				writer.println(args[i], Trace.__Fields.INFORMATIONAL);
			}
			writer.close();
		}

		static SyslogTraceWriter()
		{
			LOCAL_HOST_BY_NAME = "UNSET";
			LOCAL_HOST_BY_NUMBER = "UNSET";
		}
	}
}
