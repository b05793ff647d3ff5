namespace com.calranex.services.tracing.implementation
{
	/// <summary>
	/// The traces of one module: they print through its writer manager, which may be null (then
	/// nothing is written).
	/// </summary>
	public class TraceManagerImpl : java.lang.Object, TraceManager
	{
		private readonly TraceModule module;

		private readonly TraceWriterManager traceWriterManager;

		private volatile bool tracingEnabled;

		public TraceManagerImpl(TraceModule module, string[] subFacilities, TraceWriterManager traceWriterManager)
		{
			this.module = module;
			this.traceWriterManager = traceWriterManager;
		}

		public virtual string getFacility()
		{
			return module.getTraceModuleName();
		}

		public virtual string getSubFacility(string subFacility)
		{
			return subFacility == null ? "" : subFacility;
		}

		/// <summary>
		/// Writes "facility:text" at the given severity.
		/// </summary>
		public virtual void println(string facility, string text, int severity)
		{
			if (traceWriterManager != null)
			{
				traceWriterManager.println(facility + ":" + text, severity);
			}
		}

		public virtual ConditionalTrace getConditionalTrace(string subFacility, int severity)
		{
			return new ConditionalTraceImpl(this, subFacility, severity);
		}

		public virtual void setTracingEnabled(bool enabled)
		{
			tracingEnabled = enabled;
		}

		internal bool isTracingEnabled()
		{
			return tracingEnabled;
		}
	}
}
