namespace com.calranex.services.tracing.implementation
{
	public abstract partial class TraceImpl
	{
		/// <summary>
		/// Whether tracing is on for the whole manager.
		/// </summary>
		protected internal bool tracingEnabled()
		{
			return traceManager.isTracingEnabled();
		}
	}
}
