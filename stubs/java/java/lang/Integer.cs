// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	public sealed partial class Integer : Object
	{
		private readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public int intValue()
		{
			return value;
		}

		public override bool equals(object obj)
		{
			return obj is Integer && ((Integer)obj).value == value;
		}

		public override int hashCode()
		{
			return value;
		}

		public override string toString()
		{
			return value.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
		}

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
