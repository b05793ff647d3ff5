// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	public static partial class Integer
	{
		/// <summary>The class of the primitive int.</summary>
		public static readonly Class TYPE = Class.forType(typeof(int));

		public static string toHexString(int i)
		{
			return ((uint)i).ToString("x");
		}

		public static int parseInt(string s)
		{
			if (s == null || !int.TryParse(s, global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture, out int value))
			{
				throw new NumberFormatException(new StringBuffer().append("For input string: \"").append(s).append("\"").toString());
			}
			return value;
		}
	}
}
