namespace com.calranex.services.tracing.implementation
{
	/// <summary>
	/// A list of writers; lines are handed to them one at a time, under the list's lock.
	/// </summary>
	public class TraceWriterManagerImpl : java.lang.Object, TraceWriterManager
	{
		private readonly global::com.calranex.cti.util.VectorLight writers = new global::com.calranex.cti.util.VectorLight();

		public virtual void addTraceWriter(TraceWriter traceWriter)
		{
			lock (writers)
			{
				writers.addElement(traceWriter);
			}
		}

		public virtual void removeAllTraceWriters()
		{
			lock (writers)
			{
				global::java.util.Enumeration e = writers.enumerate();
				while (e.hasMoreElements())
				{
					((TraceWriter)e.nextElement()).close();
				}
				writers.removeAllElements();
			}
		}

		public virtual void println(string message, int severity)
		{
			lock (writers)
			{
				global::java.util.Enumeration e = writers.enumerate();
				while (e.hasMoreElements())
				{
					((TraceWriter)e.nextElement()).println(message, severity);
				}
			}
		}
	}
}
