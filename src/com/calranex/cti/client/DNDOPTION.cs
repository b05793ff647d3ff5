/*
 * Gives DNDOPTION codes as plain ints: NONE at 0, RINGER_OFF at 1 and CALL_REJECT at 2. The nested
 * class repeats all three.
 */
namespace com.calranex.cti.client
{
	public interface DNDOPTION
	{
		public const int NONE = 0;
		public const int RINGER_OFF = 1;
		public const int CALL_REJECT = 2;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int NONE = 0;
			public const int RINGER_OFF = 1;
			public const int CALL_REJECT = 2;
		}
	}
}
