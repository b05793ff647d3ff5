/*
 * Defines single-bit flags that can be ORed into one int to describe several device capabilities
 * at once, with NONE as the empty mask.
 */
namespace com.calranex.cti.client
{
	public interface DEVICECAPABILITYBITMASK
	{
		public const int NONE = 0;
		/// <summary>
		/// Each value is a distinct power of two, so flags combine without overlap. For example,
		/// JOIN_SAMELINE | JOIN_ACROSSLINES is 4 | 8 = 12, and (mask &amp; 8) != 0 tests for the
		/// second.
		/// </summary>
		public const int NEWCALLOUTBOUNF_ROLLOVER = 1;
		public const int CONSULTCALL_ROLLOVER = 2;
		public const int JOIN_SAMELINE = 4;
		public const int JOIN_ACROSSLINES = 8;
		public const int DIRECT_TRANSFER_SAME_LINE = 16;
		public const int DIRECT_TRANSFER_ACROSS_LINES = 32;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int NONE = 0;
			public const int NEWCALLOUTBOUNF_ROLLOVER = 1;
			public const int CONSULTCALL_ROLLOVER = 2;
			public const int JOIN_SAMELINE = 4;
			public const int JOIN_ACROSSLINES = 8;
			public const int DIRECT_TRANSFER_SAME_LINE = 16;
			public const int DIRECT_TRANSFER_ACROSS_LINES = 32;
		}
	}
}
