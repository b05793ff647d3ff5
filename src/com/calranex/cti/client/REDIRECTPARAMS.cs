/*
 * Option values for redirecting a call, grouped by prefix: drop-on-failure flag, search space,
 * called-address handling, reason and calling-party change. The groups reuse 0, 1 and 2, so an int
 * from one group is accepted wherever another group's int is expected.
 */
namespace com.calranex.cti.client {
	public interface REDIRECTPARAMS {
		/// <summary>
		/// Boolean pair, where false means a normal redirect and true means drop on failure.
		/// </summary>
		public const bool REDIRECT_NORMAL = false;
		public const bool REDIRECT_DROP_ON_FAILURE = true;
		public const int DEFAULT_SEARCH_SPACE = 0;
		public const int CALLINGADDRESS_SEARCH_SPACE = 1;
		public const int ADDRESS_SEARCH_SPACE = 2;
		public const int CALLED_ADDRESS_UNCHANGED = 0;
		public const int CALLED_ADDRESS_SET_TO_REDIRECT_DESTINATION = 1;
		public const int CALLED_ADDRESS_OPTION_SET_PREFERREDCALLEDPARTY = 2;
		public const int REASON_REDIRECT = 0;
		public const int REASON_BLINDTRANSFER = 1;
		public const int REDIRECT_WITHOUT_MODIFIED_CALLING_PARTY = 0;
		public const int REDIRECT_WITH_MODIFIED_CALLING_PARTY = 1;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const bool REDIRECT_NORMAL = false;
			public const bool REDIRECT_DROP_ON_FAILURE = true;
			public const int DEFAULT_SEARCH_SPACE = 0;
			public const int CALLINGADDRESS_SEARCH_SPACE = 1;
			public const int ADDRESS_SEARCH_SPACE = 2;
			public const int CALLED_ADDRESS_UNCHANGED = 0;
			public const int CALLED_ADDRESS_SET_TO_REDIRECT_DESTINATION = 1;
			public const int CALLED_ADDRESS_OPTION_SET_PREFERREDCALLEDPARTY = 2;
			public const int REASON_REDIRECT = 0;
			public const int REASON_BLINDTRANSFER = 1;
			public const int REDIRECT_WITHOUT_MODIFIED_CALLING_PARTY = 0;
			public const int REDIRECT_WITH_MODIFIED_CALLING_PARTY = 1;
		}
	}
}
