/*
 * Writes numbered trace lines to standard output through one buffered PrintWriter, which every
 * instance shares and which is made once when the class is first used. doClose is not overridden,
 * so closing a writer leaves standard output open.
 */
using global::System;
using global::java.io;
using global::java.lang;
using Console = global::System.Console;

namespace com.calranex.services.tracing
{
	public sealed class ConsoleTraceWriter : BaseTraceWriter
	{
		private static BufferedOutputStream bufferedOut;

		private static PrintWriter @out;

		public ConsoleTraceWriter(int[] traceLevels) : base(traceLevels, "ConsoleTraceWriter", "Trace to standard output")
		{
		}

		protected internal sealed override void doPrintln(string message, int messageNumber)
		{
			// Locking the shared writer keeps lines from several instances whole, and the flush
			// after each line pushes it out of the buffer at once.
			lock (@out)
			{
				@out.println(messageNumber + ": " + message);
				@out.flush();
			}
		}

		protected internal sealed override void doFlush()
		{
			lock (@out)
			{
				@out.flush();
			}
		}

		/// <summary>
		/// Writes each argument as a trace line to standard output.
		/// </summary>
		public static void main(string[] args)
		{
			ConsoleTraceWriter writer = new ConsoleTraceWriter(new int[] { Trace.__Fields.INFORMATIONAL });
			for (int i = 0; i < args.Length; i++)
			{
				writer.println(args[i], Trace.__Fields.INFORMATIONAL);
			}
			writer.close();
		}

		static ConsoleTraceWriter()
		{
			bufferedOut = new BufferedOutputStream(java.lang.System.@out);
			@out = new PrintWriter(bufferedOut);
		}
	}
}
