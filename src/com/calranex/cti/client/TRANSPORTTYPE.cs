/*
 * Transport protocol codes for a connection: 1 for TCP, 2 for UDP, and 0 is not defined.
 */
namespace com.calranex.cti.client {
	public interface TRANSPORTTYPE {
		public const int TRANSPORT_TYPE_TCP = 1;
		public const int TRANSPORT_TYPE_UDP = 2;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int TRANSPORT_TYPE_TCP = 1;
			public const int TRANSPORT_TYPE_UDP = 2;
		}
	}
}
