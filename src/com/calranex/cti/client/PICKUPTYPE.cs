/*
 * Integer codes selecting how a call pickup is done: normal, group, other or directed, numbered 0
 * to 3.
 */
namespace com.calranex.cti.client {
	public interface PICKUPTYPE {
		public const int PICKUP_TYPE_NORMAL = 0;
		public const int PICKUP_TYPE_GROUP = 1;
		public const int PICKUP_TYPE_OTHER = 2;
		public const int PICKUP_TYPE_DIRECTED = 3;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int PICKUP_TYPE_NORMAL = 0;
			public const int PICKUP_TYPE_GROUP = 1;
			public const int PICKUP_TYPE_OTHER = 2;
			public const int PICKUP_TYPE_DIRECTED = 3;
		}
	}
}
