namespace com.calranex.services.tracing
{
	/// <summary>
	/// The traces of one module, registered with TraceManagerFactory.
	/// </summary>
	public interface TraceManager
	{
		/// <summary>
		/// A new trace of the given subfacility (null for none) and severity, switched off.
		/// </summary>
		ConditionalTrace getConditionalTrace(string subFacility, int severity);

		/// <summary>
		/// While on, every trace of this manager prints, whether it is switched on or not.
		/// </summary>
		void setTracingEnabled(bool enabled);
	}
}
