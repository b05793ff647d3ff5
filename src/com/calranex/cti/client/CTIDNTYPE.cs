/*
 * Holds two sequential interface constants, with the unknown case at 0.
 */
namespace com.calranex.cti.client
{
	[global::IKVM.Attributes.SourceFile("CTQF")]
	public interface CTIDNTYPE
	{
		public const int UNKNOWN = 0;
		public const int INTERCOM = 1;
	}
}
