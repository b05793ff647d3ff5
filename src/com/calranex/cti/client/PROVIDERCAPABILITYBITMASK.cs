/*
 * Provider capability flags, one bit each and combinable by OR: 1 | 2 = 3 means both, and 0 means
 * none.
 */
namespace com.calranex.cti.client {
	public interface PROVIDERCAPABILITYBITMASK {
		public const int NONE = 0;
		public const int CONNECTED_TRANSFER_CONFERENCE = 1;
		public const int OBSERVE_TERMINALS_WITH_ROLL_OVER = 2;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int NONE = 0;
			public const int CONNECTED_TRANSFER_CONFERENCE = 1;
			public const int OBSERVE_TERMINALS_WITH_ROLL_OVER = 2;
		}
	}
}
