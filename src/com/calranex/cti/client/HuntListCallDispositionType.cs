/*
 * Codes a hunt list call disposition as 1 to 4. No constant is 0, so a default int matches none of
 * these values, and the nested class mirrors them.
 */
namespace com.calranex.cti.client
{
	public interface HuntListCallDispositionType
	{
		public const int CONTINUED = 1;
		public const int TERMINATED = 2;
		public const int FWD_NO_ANSWER = 3;
		public const int FWD_BUSY = 4;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int CONTINUED = 1;
			public const int TERMINATED = 2;
			public const int FWD_NO_ANSWER = 3;
			public const int FWD_BUSY = 4;
		}
	}
}
