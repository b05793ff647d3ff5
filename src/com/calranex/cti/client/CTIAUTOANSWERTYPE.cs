/*
 * Holds auto-answer codes 0 through 3 as interface constants; they are sequential values, not bit
 * flags.
 */
namespace com.calranex.cti.client
{
	[global::IKVM.Attributes.SourceFile("CTQF")]
	public interface CTIAUTOANSWERTYPE
	{
		public const int CTIAUTOANSWER_OFF = 0;
		public const int CTIAUTOANSWER_WITHHEADSET = 1;
		public const int CTIAUTOANSWER_WITHSPEAKERSET = 2;
		public const int CTIAUTOANSWER_UNKNOWN = 3;
	}
}
