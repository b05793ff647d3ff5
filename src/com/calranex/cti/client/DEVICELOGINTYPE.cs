/*
 * Lists three login kinds as ints, with NO_LOGIN at 0, and the hidden nested class repeats the
 * same three values.
 */
namespace com.calranex.cti.client
{
	public interface DEVICELOGINTYPE
	{
		public const int NO_LOGIN = 0;
		public const int NATIVE_LOGIN = 1;
		public const int VISITOR_LOGIN = 2;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			public const int NO_LOGIN = 0;
			public const int NATIVE_LOGIN = 1;
			public const int VISITOR_LOGIN = 2;
		}
	}
}
