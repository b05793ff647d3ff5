/*
 * Codes for the URL form an address uses: 0 for none, 1 for SIP, 2 for tel.
 */
namespace com.calranex.cti.client {
	public interface URLTYPE {
		public const int NO_URL = 0;
		public const int SIP_URL = 1;
		public const int TEL_URL = 2;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int NO_URL = 0;
			public const int SIP_URL = 1;
			public const int TEL_URL = 2;
		}
	}
}
