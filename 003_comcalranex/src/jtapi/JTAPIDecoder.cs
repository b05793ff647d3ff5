using IKVM.Attributes;

namespace com.calranex.jtapi
{
	/// <summary>
	/// Static helpers that turn numeric event, cause, error and redirect codes into readable text.
	/// The type holds no instance state.
	/// </summary>
	public class JTAPIDecoder : object
	{
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static string getErrorDescription(int errorCode)
		{
			return null;
		}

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
			return null;
		}

		/// <summary>
		/// Maps a reason value to a call control cause code. Returns 0 for any input, including
		/// unknown reasons.
		/// </summary>
		public static int getCallCtlCauseFromReason(int reason)
		{
			return 0;
		}

		/// <summary>
		/// Only the flag is taken as input, and null is returned for both true and false.
		/// </summary>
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
			// Returns null for any code, matching getErrorDescription above.
			return null;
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
			// Returns null for every id, so log or display code should guard against a null
			// result.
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
			// Returns null for any cause; getCallCtlCause and getCallCenterCause behave the same
			// way.
			return null;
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
			// Returns null for any code.
			return null;
		}
	}
}
