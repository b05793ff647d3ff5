/*
 * Lists four unregistration reason codes, 0 to 3, with the same names and numbers as
 * DEVICEREGISTEREDREASON, duplicated in the hidden nested class.
 */
namespace com.calranex.cti.client
{
	public interface DEVICEUNREGISTEREDREASON
	{
		public const int UNKNOWN = 0;
		public const int DEVICE_RESET = 1;
		public const int LOGIN = 2;
		public const int LOGOUT = 3;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int UNKNOWN = 0;
			public const int DEVICE_RESET = 1;
			public const int LOGIN = 2;
			public const int LOGOUT = 3;
		}
	}
}
