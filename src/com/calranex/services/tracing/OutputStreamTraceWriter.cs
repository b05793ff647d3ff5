/*
 * Writes numbered trace lines to a caller's stream through a PrintWriter that does not flush on
 * its own, so lines wait in its buffer until flush or close.
 */
using global::System;
using global::java.io;
using global::java.lang;
using Console = global::System.Console;

namespace com.calranex.services.tracing
{
	public sealed class OutputStreamTraceWriter : BaseTraceWriter
	{
		private OutputStream outputStream;

		private PrintWriter printWriter;

		public OutputStreamTraceWriter(OutputStream outputStream, int[] traceLevels) : base(traceLevels, "OutputStreamTraceWriter", "Trace to an output stream")
		{
			this.outputStream = outputStream;
			printWriter = new PrintWriter(outputStream);
		}

		public OutputStream getOutputStream()
		{
			return outputStream;
		}

		protected internal override void doPrintln(string message, int messageNumber)
		{
			printWriter.println(messageNumber + ": " + message);
		}

		protected internal override void doFlush()
		{
			printWriter.flush();
		}

		protected internal override void doClose()
		{
			// Closing the PrintWriter closes the caller's stream as well.
			printWriter.close();
		}
	}
}
