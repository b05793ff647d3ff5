/*
 * Defines four integer codes that classify a call destination, with UNKNOWN at 0, and the hidden
 * nested class repeats them for class-based access.
 */
namespace com.calranex.cti.client
{
	public interface DESTINATIONTYPE
	{
		public const int UNKNOWN = 0;
		public const int IN_CLUSTER = 1;
		public const int EXTERNAL = 2;
		public const int SERVER_CALL = 3;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int UNKNOWN = 0;
			public const int IN_CLUSTER = 1;
			public const int EXTERNAL = 2;
			public const int SERVER_CALL = 3;
		}
	}
}
