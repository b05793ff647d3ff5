/*
 * Lists provider close-reason codes as int constants; the class only holds them, and its instances
 * carry no state.
 */
using IKVM.Attributes;

namespace com.calranex.cti.client
{
	public class PROVIDERCLOSEREASON : java.lang.Object
	{
		/// <summary>
		/// Codes 0 through 12 run without gaps.
		/// </summary>
		public const int REASON_NONE = 0;

		public const int HEARTBEAT_MISSED = 1;

		public const int UNEXPECTEDSHUTDOWN = 2;

		public const int APPLICATIONREQUEST = 3;

		public const int PROVIDEROPENFAILURE = 4;

		public const int USERDELETED = 5;

		public const int SUPERPROVIDER_REMOVE = 6;

		public const int DUPLICATECERTUSED = 7;

		public const int CAPFINFOUNAVAILABLE = 8;

		public const int CERTCOMPROMISED = 9;

		public const int ALLOTHER_REASON = 10;

		public const int UNAUTHORIZEDFORTLS = 11;

		public const int STANDARD_CTI_ENABLED_PERMISSIONS_REMOVED = 12;

		/// <summary>
		/// A second block starts here and runs from 100 through 106; no constant covers 13 to 99 or
		/// anything above 106, so such a code matches no name.
		/// </summary>
		public const int LOGINNOTALLOWED = 100;

		public const int LOGINFAILED = 101;

		public const int INCOMPATIBLEPROTOCOL = 102;

		public const int UNKNOWN = 103;

		public const int USERNOTAUTHORIZEDFORSECURITY = 104;

		public const int CONNECTIONONINVALIDPORT = 105;

		public const int RETRY_ATTEMPTS_EXCEEDED = 106;

		[LineNumberTable(3)]
		public PROVIDERCLOSEREASON()
		{
		}
	}
}
