namespace com.calranex.services.tracing
{
	/// <summary>
	/// The layout of a mnemonic and its message in a trace line: DEFAULT, ENTRY_AND_EXIT, ENTRY or EXIT.
	/// </summary>
	public class TraceMessageFormat : java.lang.Object
	{
		private static string format = "DEFAULT";

		public static string getFormat()
		{
			return format;
		}
	}
}
