namespace com.calranex.cti.util
{
	/// <summary>
	/// A flag that starts false; set() makes it true for good and wakes every waiter, so a set()
	/// before waitTrue() is not lost.
	/// </summary>
	public class Condition : java.lang.Object
	{
		private bool state;

		public Condition()
		{
		}

		public virtual void set()
		{
			lock (this)
			{
				state = true;
				global::System.Threading.Monitor.PulseAll(this);
			}
		}

		public virtual bool test()
		{
			lock (this)
			{
				return state;
			}
		}

		/// <summary>Waits until the flag is set or the milliseconds are up; returns the flag.</summary>
		public virtual bool waitTrue(long ms)
		{
			long end = java.lang.System.currentTimeMillis() + ms;
			lock (this)
			{
				while (!state)
				{
					long left = end - java.lang.System.currentTimeMillis();
					if (left <= 0)
					{
						break;
					}
					global::System.Threading.Monitor.Wait(this, global::System.TimeSpan.FromMilliseconds(left));
				}
				return state;
			}
		}
	}
}
