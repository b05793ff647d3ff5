/*
 * Integer codes for a line's ring setting, numbered 1 to 4 with OFF at 1, so 0 is not a defined
 * mode.
 */
namespace com.calranex.cti.client {
	public interface RINGMODE {
		public const int OFF = 1;
		public const int INSIDERING = 2;
		public const int OUTSIDERING = 3;
		public const int FEATURERING = 4;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int OFF = 1;
			public const int INSIDERING = 2;
			public const int OUTSIDERING = 3;
			public const int FEATURERING = 4;
		}
	}
}
