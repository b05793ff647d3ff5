/*
 * Numbers four device groups from 1 to 4. No constant uses 0, so a zero value matches none of
 * them, and the nested class repeats each code.
 */
namespace com.calranex.cti.client
{
	public interface DEVICEGROUP
	{
		public const int CONTROLLED = 1;
		public const int REGISTERABLE = 2;
		public const int HOTELLED = 3;
		public const int MONITORED = 4;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int CONTROLLED = 1;
			public const int REGISTERABLE = 2;
			public const int HOTELLED = 3;
			public const int MONITORED = 4;
		}
	}
}
