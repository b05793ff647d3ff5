/*
 * Holds two sequential orphan-status constants as interface fields, with resumed at 0.
 */
namespace com.calranex.cti.client
{
	[global::IKVM.Attributes.SourceFile("CTQF")]
	public interface CTICALLORPHANSTATUS
	{
		public const int CTICALLORPHANSTATUS_RESUMED = 0;
		public const int CTICALLORPHANSTATUS_PAUSED = 1;
	}
}
