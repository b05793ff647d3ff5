/*
 * Gives device mode codes starting at 1, where ANY equals 1 | 2, the OR of FIRSTPARTY and
 * THIRDPARTY.
 */
namespace com.calranex.cti.client
{
	public interface DEVICEMODE
	{
		public const int FIRSTPARTY = 1;
		public const int THIRDPARTY = 2;
		public const int ANY = 3;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int FIRSTPARTY = 1;
			public const int THIRDPARTY = 2;
			public const int ANY = 3;
		}
	}
}
