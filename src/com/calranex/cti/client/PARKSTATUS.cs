/*
 * Integer codes for the states a parked call reports, starting at 2 rather than 0 or 1.
 */
namespace com.calranex.cti.client {
	public interface PARKSTATUS {
		public const int PARKED = 2;
		public const int REMINDER = 3;
		public const int RETRIEVED = 4;
		public const int ABANDONED = 5;
		public const int FORWARDED = 6;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int PARKED = 2;
			public const int REMINDER = 3;
			public const int RETRIEVED = 4;
			public const int ABANDONED = 5;
			public const int FORWARDED = 6;
		}
	}
}
