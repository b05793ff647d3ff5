/*
 * Integer codes reporting a call's media encryption state: keys available, user not authorized,
 * keys unavailable, or media not encrypted, numbered 0 to 3.
 */
namespace com.calranex.cti.client {
	public interface SECURITYINDICATORTYPE {
		public const int MEDIA_ENCRYPT_KEYS_AVAILABLE = 0;
		public const int MEDIA_ENCRYPT_USER_NOT_AUTHORIZED = 1;
		public const int MEDIA_ENCRYPT_KEYS_UNAVAILABLE = 2;
		public const int MEDIA_NOT_ENCRYPTED = 3;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int MEDIA_ENCRYPT_KEYS_AVAILABLE = 0;
			public const int MEDIA_ENCRYPT_USER_NOT_AUTHORIZED = 1;
			public const int MEDIA_ENCRYPT_KEYS_UNAVAILABLE = 2;
			public const int MEDIA_NOT_ENCRYPTED = 3;
		}
	}
}
