/*
 * Implemented by BaseTraceWriter, which the console, file, stream and syslog writers extend.
 */
namespace com.calranex.services.tracing
{
	/// <summary>
	/// A destination for trace lines; it writes the lines whose severity it is set to take.
	/// </summary>
	public interface TraceWriter
	{
		void println(string message, int severity);

		void flush();

		void close();
	}
}
