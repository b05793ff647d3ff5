/*
 * Three ringer-status int codes: 0 default, 1 disable, 2 enable.
 */
using IKVM.Attributes;

namespace com.calranex.cti.client
{
	public class RINGERSTATUS : java.lang.Object
	{
		public const int DEFAULT = 0;

		public const int DISABLE = 1;

		public const int ENABLE = 2;

		[LineNumberTable(3)]
		public RINGERSTATUS()
		{
		}
	}
}
