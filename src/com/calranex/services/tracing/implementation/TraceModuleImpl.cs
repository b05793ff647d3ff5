namespace com.calranex.services.tracing.implementation
{
	/// <summary>
	/// The base of the trace modules: it registers the module with TraceManagerFactory and holds
	/// its writers. The module's name is its class name without "TraceModule" (CTI, CAPF).
	/// </summary>
	public abstract class TraceModuleImpl : java.lang.Object, TraceModule
	{
		private readonly TraceWriterManager traceWriterManager;

		private readonly TraceManager traceManager;

		protected internal TraceModuleImpl()
		{
			traceWriterManager = new TraceWriterManagerImpl();
			traceManager = TraceManagerFactory.registerModule(this, traceWriterManager);
		}

		public virtual string getTraceModuleName()
		{
			string name = GetType().Name;
			return name.EndsWith("TraceModule") ? name.Substring(0, name.Length - "TraceModule".Length) : name;
		}

		public virtual TraceManager getTraceManager()
		{
			return traceManager;
		}

		public virtual TraceWriterManager getTraceWriterManager()
		{
			return traceWriterManager;
		}
	}
}
