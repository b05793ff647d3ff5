/*
 * Holds code-requirement constants 0 to 3; FAC_CMC_REQUIRED is its own value 2, not an OR of 0 and
 * 1.
 */
namespace com.calranex.cti.client
{
	[global::IKVM.Attributes.SourceFile("CTQF")]
	public interface CTICODEREQUIRED
	{
		public const int FAC_REQUIRED = 0;
		public const int CMC_REQUIRED = 1;
		public const int FAC_CMC_REQUIRED = 2;
		public const int NONE_REQUIRED = 3;
	}
}
