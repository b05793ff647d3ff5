/*
 * Plain java.lang.Object subclass with only an empty constructor.
 */
using IKVM.Attributes;

namespace com.calranex.cti.client
{
	public class StreamFailedException : java.lang.Object
	{
		[LineNumberTable(3)]
		public StreamFailedException()
		{
		}
	}
}
