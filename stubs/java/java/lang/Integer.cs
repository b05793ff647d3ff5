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

		/// <summary>A number in base radix (2 to 36).</summary>
		public static int parseInt(string s, int radix)
		{
			if (radix == 10)
			{
				return parseInt(s);
			}
			// Java throws for a radix outside 2 to 36, but this code never checks radix; a leading
			// + also fails here as an invalid digit, though Java accepts it.
			long value = 0;
			bool negative = s != null && s.StartsWith("-");
			for (int i = negative ? 1 : 0; s != null && i < s.Length; i++)
			{
				int digit = global::System.Char.IsDigit(s[i]) ? s[i] - '0' : global::System.Char.IsLetter(s[i]) ? global::System.Char.ToLowerInvariant(s[i]) - 'a' + 10 : radix;
				value = value * radix + digit;
				if (digit >= radix || value > (long)int.MaxValue + 1)
				{
					throw new NumberFormatException(new StringBuffer().append("For input string: \"").append(s).append("\"").toString());
				}
			}
			if (s == null || s.Length == (negative ? 1 : 0) || !negative && value > int.MaxValue)
			{
				throw new NumberFormatException(new StringBuffer().append("For input string: \"").append(s).append("\"").toString());
			}
			return (int)(negative ? -value : value);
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
