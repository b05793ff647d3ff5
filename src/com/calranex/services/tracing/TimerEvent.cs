namespace com.calranex.services.tracing
{
	/// <summary>
	/// The message a TraceMessageThread hands itself on a periodic wakeup.
	/// </summary>
	public class TimerEvent : java.lang.Object
	{
		private long interval;

		private string description;

		public TimerEvent(long interval, string description)
		{
			this.interval = interval;
			this.description = description;
		}
	}
}
