/*
 * Enumerates integer reasons for a device going out of service: codes 0 to 5 plus one outlying
 * code. The nested class mirrors each value.
 */
namespace com.calranex.cti.client
{
	public interface DEVICEOUTOFSERVICEREASON
	{
		public const int UNKNOWN = 0;
		public const int CALL_MANAGER_FAILURE = 1;
		public const int REHOME_TO_HIGHER_PRIORITY_CM = 2;
		public const int NOCALLMANAGER_AVAILABLE = 3;
		public const int DEVICE_FAILURE = 4;
		public const int DEVICE_UNREGISTERED = 5;
		/// <summary>
		/// The value 257 matches CTI_MANAGER_FAILURE in DEVICECLOSEREASON, and CALL_MANAGER_FAILURE
		/// is 1 in both. Other shared names differ, though: DEVICE_UNREGISTERED is 5 here but 2
		/// there.
		/// </summary>
		public const int CTI_MANAGER_FAILURE = 257;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int UNKNOWN = 0;
			public const int CALL_MANAGER_FAILURE = 1;
			public const int REHOME_TO_HIGHER_PRIORITY_CM = 2;
			public const int NOCALLMANAGER_AVAILABLE = 3;
			public const int DEVICE_FAILURE = 4;
			public const int DEVICE_UNREGISTERED = 5;
			public const int CTI_MANAGER_FAILURE = 257;
		}
	}
}
