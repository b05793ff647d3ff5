/*
 * Integer codes for how recording is set up: none, automatic, application-controlled per call, or
 * per device, numbered 0 to 3.
 */
namespace com.calranex.cti.client {
	public interface RECORDCONFIG {
		public const int NONE = 0;
		public const int AUTOMATIC = 1;
		public const int APPLICATIONCONTROLLEDCALLBASED = 2;
		public const int DEVICEBASED = 3;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int NONE = 0;
			public const int AUTOMATIC = 1;
			public const int APPLICATIONCONTROLLEDCALLBASED = 2;
			public const int DEVICEBASED = 3;
		}
	}
}
