/*
 * Ranks priority as 1, 2 and 3 from NORMAL to EMERGENCY. No constant is 0, so a default int
 * matches none of them.
 */
namespace com.calranex.cti.client
{
	public interface FEATUREPRIORITY
	{
		public const int NORMAL = 1;
		public const int URGENT = 2;
		public const int EMERGENCY = 3;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int NORMAL = 1;
			public const int URGENT = 2;
			public const int EMERGENCY = 3;
		}
	}
}
