/*
 * Enumerates integer reason codes for a device being closed, with UNKNOWN at 0, and the nested
 * class hidden from Java mirrors every code.
 */
namespace com.calranex.cti.client
{
	public interface DEVICECLOSEREASON
	{
		public const int UNKNOWN = 0;
		public const int CALL_MANAGER_FAILURE = 1;
		public const int DEVICE_UNREGISTERED = 2;
		public const int REHOMING_FAILURE = 3;
		public const int DEVICE_REMOVED = 4;
		public const int PROVIDER_CLOSING = 5;
		public const int MEDIA_ALREADY_TERMINATED_NONE = 6;
		public const int MEDIA_ALREADY_TERMINATED_STATIC = 7;
		public const int MEDIA_ALREADY_TERMINATED_DYNAMIC = 8;
		public const int SOFTKEY_ENABLE_FAILED = 9;
		public const int MEDIA_CAPABILITY_MISMATCH = 10;
		public const int DEVICE_OWNER_NOT_ALIVE = 11;
		/// <summary>
		/// DEVICE_RESTRICTED (13) is declared before UNSUPPORTED_PROTOCOL (12), so source order is
		/// not numeric order. The values 14 and 18 are unused, so mapping these codes by index into
		/// an array leaves holes.
		/// </summary>
		public const int DEVICE_RESTRICTED = 13;
		public const int UNSUPPORTED_PROTOCOL = 12;
		public const int DB_INITIALIZATION_ERROR = 15;
		public const int NOT_SUPPORTED_MEDIA_TYPE = 16;
		public const int UNSUPPORTED_DEVICE_CONFIGURATION = 17;
		public const int IP_ADDRESSING_MODE_MISMATCH = 19;
		/// <summary>
		/// CTI_MANAGER_FAILURE is 257, far above the other codes, and DEVICEOUTOFSERVICEREASON uses
		/// the same name and number. A switch or table over this set cannot assume values fit in 0
		/// to 19.
		/// </summary>
		public const int CTI_MANAGER_FAILURE = 257;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int UNKNOWN = 0;
			public const int CALL_MANAGER_FAILURE = 1;
			public const int DEVICE_UNREGISTERED = 2;
			public const int REHOMING_FAILURE = 3;
			public const int DEVICE_REMOVED = 4;
			public const int PROVIDER_CLOSING = 5;
			public const int MEDIA_ALREADY_TERMINATED_NONE = 6;
			public const int MEDIA_ALREADY_TERMINATED_STATIC = 7;
			public const int MEDIA_ALREADY_TERMINATED_DYNAMIC = 8;
			public const int SOFTKEY_ENABLE_FAILED = 9;
			public const int MEDIA_CAPABILITY_MISMATCH = 10;
			public const int DEVICE_OWNER_NOT_ALIVE = 11;
			public const int DEVICE_RESTRICTED = 13;
			public const int UNSUPPORTED_PROTOCOL = 12;
			public const int DB_INITIALIZATION_ERROR = 15;
			public const int NOT_SUPPORTED_MEDIA_TYPE = 16;
			public const int UNSUPPORTED_DEVICE_CONFIGURATION = 17;
			public const int IP_ADDRESSING_MODE_MISMATCH = 19;
			public const int CTI_MANAGER_FAILURE = 257;
		}
	}
}
