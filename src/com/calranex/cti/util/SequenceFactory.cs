namespace com.calranex.cti.util
{
	/// <summary>Hands out 1, 2, 3, ... one number a call, safely across threads.</summary>
	public class SequenceFactory : java.lang.Object
	{
		private int last;

		public SequenceFactory()
		{
		}

		public virtual int getSequenceNumber()
		{
			return global::System.Threading.Interlocked.Increment(ref last);
		}
	}
}
