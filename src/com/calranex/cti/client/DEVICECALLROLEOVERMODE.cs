/*
 * Lists NOROLEOVER, ROLEOVER_SAMEDN and ROLEOVER_DIFFERENTDN as ints, with 0 meaning NOROLEOVER,
 * and the nested class repeats all three.
 */
namespace com.calranex.cti.client
{
	public interface DEVICECALLROLEOVERMODE
	{
		public const int NOROLEOVER = 0;
		public const int ROLEOVER_SAMEDN = 1;
		public const int ROLEOVER_DIFFERENTDN = 2;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int NOROLEOVER = 0;
			public const int ROLEOVER_SAMEDN = 1;
			public const int ROLEOVER_DIFFERENTDN = 2;
		}
	}
}
