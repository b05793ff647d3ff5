/*
 * Turns numeric codes from the CTI layer into readable text: error codes into names and
 * descriptions, and event causes and meta codes into constant names. It also maps call reasons to
 * call control cause numbers. The error lookups share three static arrays that are read by the
 * position a code has in errorCodes. getCallCtlCause passes any code outside its range on to
 * getCause. getCause and getMetaCode fall back to the decimal number, and the error lookups fall
 * back to a number or an "Unknown error" text, so an unknown code does not throw in these lookups.
 */
using IKVM.Attributes;

namespace com.calranex.jtapi
{
	public class JTAPIDecoder : object
	{
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static string getErrorDescription(int errorCode)
		{
			// IndexOf gives -1 for a code not in the table; otherwise the index picks the matching
			// description, e.g. 0x8CCC0011 is at index 2 and gives "The line is unknown or not
			// open".
			int i = global::System.Array.IndexOf(errorCodes, errorCode);
			// An unknown code such as 5 yields "Unknown error 5".
			return i < 0 ? new java.lang.StringBuffer().append("Unknown error ").append(errorCode).toString() : errorDescriptions[i];
		}

		// The CTI Manager's error codes (the HRESULT of a CCNException), their names and descriptions.
		private static readonly int[] errorCodes = { unchecked((int)0x8CCC0001), unchecked((int)0x8CCC0010), unchecked((int)0x8CCC0011), unchecked((int)0x8CCC0012), unchecked((int)0x8CCC0013), unchecked((int)0x8CCC0020), unchecked((int)0x8CCC0050) };
		private static readonly string[] errorNames = { "CTIERR_TIMEOUT", "CTIERR_UNKNOWN_DEVICE", "CTIERR_UNKNOWN_LINE", "CTIERR_UNKNOWN_CALL", "CTIERR_CALL_REFUSED", "CTIERR_NOT_SUPPORTED", "CTIERR_LOGIN_REFUSED" };
		private static readonly string[] errorDescriptions = { "The CTI Manager did not answer the request in time", "The device is unknown or not open", "The line is unknown or not open", "The call is unknown or not on the line", "The CTI Manager refused the request on the call", "The request is not supported", "The login or password was refused" };

		[LineNumberTable(new byte[]
		{
			160,
			184,
			159,
			160,
			115,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134
		})]
		public static string getCallCtlCause(int cause)
		{
			// The call-control causes (CallCtlEv, 202-214); other causes are the core ones.
			string[] names = { "CAUSE_ALTERNATE", "CAUSE_BUSY", "CAUSE_CALL_BACK", "CAUSE_CALL_NOT_ANSWERED", "CAUSE_CALL_PICKUP", "CAUSE_CONFERENCE", "CAUSE_DO_NOT_DISTURB", "CAUSE_PARK", "CAUSE_REDIRECTED", "CAUSE_REORDER_TONE", "CAUSE_TRANSFER", "CAUSE_TRUNKS_BUSY", "CAUSE_UNHOLD" };
			// The 13 names cover 202 to 214 in order; for example, 212 gives names[10],
			// "CAUSE_TRANSFER", while 215 goes to getCause and comes back as "215".
			return cause >= 202 && cause <= 214 ? names[cause - 202] : getCause(cause);
		}

		/// <summary>
		/// Maps a CTI call reason to a call control cause code: transfer, conference, park, pickup
		/// and the redirecting reasons; -1 for a reason that gives no call control cause.
		/// </summary>
		public static int getCallCtlCauseFromReason(int reason)
		{
			// The results are cause numbers that getCallCtlCause names: 212 CAUSE_TRANSFER, 207
			// CAUSE_CONFERENCE, 209 CAUSE_PARK, 206 CAUSE_CALL_PICKUP and 210 CAUSE_REDIRECTED.
			// The -1 lies outside 202-214, so getCallCtlCause would pass it to getCause and print
			// "-1".
			switch (reason)
			{
				case 2:
					return 212;
				case 9:
					return 207;
				case 10:
					return 209;
				case 11:
					return 206;
				case 3:
				case 5:
				case 6:
				case 7:
				case 13:
				case 21:
					return 210;
				default:
					return -1;
			}
		}

		public static string getRedirectCondition(bool unconditional)
		{
			return null;
		}

		[LineNumberTable(new byte[]
		{
			165,
			193,
			148,
			134,
			134,
			134
		})]
		public static string getRedirectCallingSearchSpace(int cssOption)
		{
			return null;
		}

		[LineNumberTable(new byte[]
		{
			165,
			206,
			148,
			134,
			230,
			69,
			134
		})]
		public static string getRedirectCalledAddressOption(int calledAddressOption)
		{
			return null;
		}

		public static string getRedirectReason(int reason)
		{
			return null;
		}

		public static string getModifiedCallingPartyOption(int option)
		{
			return null;
		}

		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static string getErrorName(int errorCode)
		{
			// An unknown code is given as its number.
			int i = global::System.Array.IndexOf(errorCodes, errorCode);
			// Reads errorNames at the same index as getErrorDescription, e.g. 0x8CCC0001 gives
			// "CTIERR_TIMEOUT". A code is printed as a signed decimal int, so codes with the top
			// bit set show a minus sign.
			return i < 0 ? java.lang.String.valueOf(errorCode) : errorNames[i];
		}

		[LineNumberTable(91)]
		public JTAPIDecoder() : base()
		{
		}

		[LineNumberTable(new byte[]
		{
			45,
			255,
			163,
			89,
			69,
			134,
			134,
			134,
			134,
			134,
			230,
			69,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			230,
			69,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			230,
			69,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			230,
			69,
			134,
			134,
			134,
			230,
			70,
			134,
			134,
			134,
			134,
			134,
			134,
			198
		})]
		public static string getEvent(int id)
		{
			return null;
		}

		[LineNumberTable(new byte[]
		{
			160,
			154,
			159,
			24,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134
		})]
		public static string getCause(int cause)
		{
			// The core causes (Ev, 100-110); any other is given as its number.
			string[] names = { "CAUSE_NORMAL", "CAUSE_UNKNOWN", "CAUSE_CALL_CANCELLED", "CAUSE_DEST_NOT_OBTAINABLE", "CAUSE_INCOMPATIBLE_DESTINATION", "CAUSE_LOCKOUT", "CAUSE_NEW_CALL", "CAUSE_RESOURCES_NOT_AVAILABLE", "CAUSE_NETWORK_CONGESTION", "CAUSE_NETWORK_NOT_OBTAINABLE", "CAUSE_SNAPSHOT" };
			// There are 11 names for 100 to 110, so cause - 100 stays in bounds; 100 gives
			// "CAUSE_NORMAL" and 110 gives "CAUSE_SNAPSHOT".
			return cause >= 100 && cause <= 110 ? names[cause - 100] : java.lang.String.valueOf(cause);
		}

		[LineNumberTable(new byte[]
		{
			160,
			224,
			143,
			134
		})]
		public static string getCallCenterCause(int cause)
		{
			return null;
		}

		[LineNumberTable(new byte[]
		{
			160,
			234,
			159,
			19,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134,
			134
		})]
		public static string getMetaCode(int code)
		{
			// The meta codes (Ev, 128-136); any other is given as its number.
			string[] names = { "META_CALL_STARTING", "META_CALL_PROGRESS", "META_CALL_ADDITIONAL_PARTY", "META_CALL_REMOVING_PARTY", "META_CALL_ENDING", "META_CALL_MERGING", "META_CALL_TRANSFERRING", "META_SNAPSHOT", "META_UNKNOWN" };
			// There are 9 names for 128 to 136; for example, 132 gives names[4],
			// "META_CALL_ENDING", and 137 is returned as "137".
			return code >= 128 && code <= 136 ? names[code - 128] : java.lang.String.valueOf(code);
		}
	}
}
