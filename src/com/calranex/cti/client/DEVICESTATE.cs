/*
 * Encodes device states as ints. IDLE, not UNKNOWN, is 0, so an unset or default int reads as
 * IDLE; UNKNOWN is 4 and WHISPER follows at 5.
 */
namespace com.calranex.cti.client
{
	public interface DEVICESTATE
	{
		public const int IDLE = 0;
		public const int ACTIVE = 1;
		public const int ALERTING = 2;
		public const int HELD = 3;
		public const int UNKNOWN = 4;
		public const int WHISPER = 5;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int IDLE = 0;
			public const int ACTIVE = 1;
			public const int ALERTING = 2;
			public const int HELD = 3;
			public const int UNKNOWN = 4;
			public const int WHISPER = 5;
		}
	}
}
