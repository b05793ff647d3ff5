namespace com.calranex.services.tracing
{
	/// <summary>
	/// A trace that is switched on and off.
	/// </summary>
	public interface ConditionalTrace : Trace
	{
		void enable();

		void disable();
	}
}
