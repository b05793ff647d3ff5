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

		public OutputStream getOutputStream()
		{
			return null;
		}

		protected internal override void doPrintln(string message, int messageNumber)
		{
		}

		protected internal override void doFlush()
		{
		}

		protected internal override void doClose()
		{
		}
	}
}
