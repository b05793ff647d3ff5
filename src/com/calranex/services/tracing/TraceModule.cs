namespace com.calranex.services.tracing
{
	/// <summary>
	/// A part of the client that traces; its name is the facility of its trace lines.
	/// </summary>
	public interface TraceModule
	{
		string getTraceModuleName();
	}
}
