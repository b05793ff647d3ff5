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

		protected internal sealed override void doPrintln(string message, int messageNumber)
		{
		}

		protected internal sealed override void doFlush()
		{
		}

		public static void main(string[] args)
		{
		}

		static ConsoleTraceWriter()
		{
			bufferedOut = new BufferedOutputStream(java.lang.System.@out);
			@out = new PrintWriter(bufferedOut);
		}
	}
}
