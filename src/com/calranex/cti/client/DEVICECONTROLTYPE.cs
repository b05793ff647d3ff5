/*
 * Gives three integer control kinds with CtiControl_UNKNOWN at 0, so a zero value reads as unknown
 * rather than as either controllable state.
 */
namespace com.calranex.cti.client
{
	public interface DEVICECONTROLTYPE
	{
		public const int CtiControl_UNKNOWN = 0;
		public const int CtiControllable = 1;
		public const int CtiUnControllable = 2;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int CtiControl_UNKNOWN = 0;
			public const int CtiControllable = 1;
			public const int CtiUnControllable = 2;
		}
	}
}
