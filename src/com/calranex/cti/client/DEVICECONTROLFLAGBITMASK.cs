/*
 * Defines single-bit control flags that combine by OR. For example, CONTROLLED | USER_LOGGED_IN
 * gives 1 | 4 = 5, and NONE (0) means no flag is set.
 */
namespace com.calranex.cti.client
{
	public interface DEVICECONTROLFLAGBITMASK
	{
		public const int NONE = 0;
		public const int CONTROLLED = 1;
		public const int ACQUIRED = 2;
		public const int USER_LOGGED_IN = 4;
		public const int PROFILE_LOGGED_IN = 8;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int NONE = 0;
			public const int CONTROLLED = 1;
			public const int ACQUIRED = 2;
			public const int USER_LOGGED_IN = 4;
			public const int PROFILE_LOGGED_IN = 8;
		}
	}
}
