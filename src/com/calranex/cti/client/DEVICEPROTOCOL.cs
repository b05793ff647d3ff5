/*
 * Codes the device protocol as an int, with 0 for NONE, 1 for SCCP and 2 for SIP, mirrored in the
 * nested class.
 */
namespace com.calranex.cti.client
{
	public interface DEVICEPROTOCOL
	{
		public const int NONE = 0;
		public const int SCCP = 1;
		public const int SIP = 2;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int NONE = 0;
			public const int SCCP = 1;
			public const int SIP = 2;
		}
	}
}
