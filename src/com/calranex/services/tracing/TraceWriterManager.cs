namespace com.calranex.services.tracing
{
	/// <summary>
	/// The writers of a trace manager: each line goes to every one of them.
	/// </summary>
	public interface TraceWriterManager
	{
		void addTraceWriter(TraceWriter traceWriter);

		/// <summary>
		/// Closes every writer and forgets it.
		/// </summary>
		void removeAllTraceWriters();

		void println(string message, int severity);
	}
}
