/*
 * Gives four registration reason codes, 0 to 3. Their names and values are identical to those in
 * DEVICEUNREGISTEREDREASON, so the two sets compare equal as ints.
 */
namespace com.calranex.cti.client
{
	public interface DEVICEREGISTEREDREASON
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
