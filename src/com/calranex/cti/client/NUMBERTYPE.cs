/*
 * Integer codes naming the kind of a telephone number, held as interface constants with a mirrored
 * nested copy.
 */
namespace com.calranex.cti.client {
	public interface NUMBERTYPE {
		public const int UNKNOWN_NUMBER = 0;
		public const int INTERNATIONAL_NUMBER = 1;
		public const int NATIONAL_NUMBER = 2;
		public const int NET_SPECIFIC_NUMBER = 3;
		public const int SUBSCRIBER_NUMBER = 4;
		public const int ABBREVIATED_NUMBER = 6;
		public const int RESERVED_FOR_EXTENSION = 7;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int UNKNOWN_NUMBER = 0;
			public const int INTERNATIONAL_NUMBER = 1;
			public const int NATIONAL_NUMBER = 2;
			public const int NET_SPECIFIC_NUMBER = 3;
			public const int SUBSCRIBER_NUMBER = 4;
			public const int ABBREVIATED_NUMBER = 6;
			public const int RESERVED_FOR_EXTENSION = 7;
		}
	}
}
