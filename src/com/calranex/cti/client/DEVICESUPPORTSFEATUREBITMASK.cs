/*
 * Holds single-bit feature flags that combine by OR, so setting both gives 1 | 2 = 3 and NONE (0)
 * means neither.
 */
namespace com.calranex.cti.client
{
	public interface DEVICESUPPORTSFEATUREBITMASK
	{
		public const int NONE = 0;
		public const int CONNECTED_TRANSFER_CONFERENCE = 1;
		public const int ROLL_OVER_MODE = 2;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int NONE = 0;
			public const int CONNECTED_TRANSFER_CONFERENCE = 1;
			public const int ROLL_OVER_MODE = 2;
		}
	}
}
