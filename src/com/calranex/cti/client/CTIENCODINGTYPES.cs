/*
 * Holds encoding codes 0 to 3 as interface constants; 0 is unknown, and 1 means encoding does not
 * apply.
 */
namespace com.calranex.cti.client
{
	[global::IKVM.Attributes.SourceFile("CTQF")]
	public interface CTIENCODINGTYPES
	{
		public const int CTI_UNKNOWN_ENCODING = 0;
		public const int CTI_ENCODING_NOTAPPLICABLE = 1;
		public const int CTI_ASCII_ENCODING = 2;
		public const int CTI_UCS2UNICODE_ENCODING = 3;
	}
}
