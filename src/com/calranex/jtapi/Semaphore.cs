namespace com.calranex.jtapi
{
	/// <summary>
	/// The waiter of a request on a call: set() when the request is done, interrupt() when it
	/// failed, with the failure's code.
	/// </summary>
	internal sealed class Semaphore : com.calranex.cti.util.Condition
	{
		private int failure;

		internal void interrupt()
		{
			interrupt(-1);
		}

		internal void interrupt(int failure)
		{
			this.failure = failure;
			set();
		}
	}
}
