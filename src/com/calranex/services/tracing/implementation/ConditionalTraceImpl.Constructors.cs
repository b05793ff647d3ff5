/*
 * Builds a ConditionalTraceImpl, handing the trace manager, sub-facility and severity unchanged to
 * the base constructor.
 */
namespace com.calranex.services.tracing.implementation
{
	public sealed partial class ConditionalTraceImpl
	{
		internal ConditionalTraceImpl(TraceManagerImpl traceManager, string subFacility, int severity) : base(traceManager, subFacility, severity)
		{
		}
	}
}
