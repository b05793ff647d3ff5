/*
 * Integer codes choosing where a tone is played: local side only, remote side only, both, or none,
 * numbered 0 to 3 with NONE last.
 */
namespace com.calranex.cti.client {
	public interface TONEDIRECTION {
		public const int LOCALONLY = 0;
		public const int REMOTEONLY = 1;
		public const int BOTH_LOCAL_AND_REMOTE = 2;
		public const int NONE = 3;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int LOCALONLY = 0;
			public const int REMOTEONLY = 1;
			public const int BOTH_LOCAL_AND_REMOTE = 2;
			public const int NONE = 3;
		}
	}
}
