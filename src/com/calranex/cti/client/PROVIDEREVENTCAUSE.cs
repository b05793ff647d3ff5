/*
 * Integer codes giving the cause attached to a provider event: normal, login, logout, or login or
 * logout tied to adding or removing a profile.
 */
namespace com.calranex.cti.client {
	public interface PROVIDEREVENTCAUSE {
		public const int NORMAL = 0;
		public const int LOGIN = 1;
		public const int LOGOUT = 2;
		public const int LOGIN_PROFILE_ADD = 3;
		public const int LOGOUT_PROFILE_REMOVE = 4;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int NORMAL = 0;
			public const int LOGIN = 1;
			public const int LOGOUT = 2;
			public const int LOGIN_PROFILE_ADD = 3;
			public const int LOGOUT_PROFILE_REMOVE = 4;
		}
	}
}
