// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	/// <summary>IKVM maps java.lang.String to System.String; its instance methods are these helpers.</summary>
	public static partial class String
	{
		public static bool instancehelper_startsWith(string s, string prefix)
		{
			return s.StartsWith(prefix, global::System.StringComparison.Ordinal);
		}

		public static bool instancehelper_equals(string s, object obj)
		{
			return obj is string other && string.Equals(s, other, global::System.StringComparison.Ordinal);
		}

		public static bool instancehelper_equalsIgnoreCase(string s, string other)
		{
			return other != null && string.Equals(s, other, global::System.StringComparison.OrdinalIgnoreCase);
		}

		public static int instancehelper_length(string s)
		{
			return s.Length;
		}

		public static int instancehelper_indexOf(string s, string str)
		{
			return s.IndexOf(str, global::System.StringComparison.Ordinal);
		}

		public static int instancehelper_indexOf(string s, int ch)
		{
			return s.IndexOf((char)ch);
		}

		public static string instancehelper_substring(string s, int beginIndex)
		{
			return s.Substring(beginIndex);
		}

		public static string instancehelper_trim(string s)
		{
			return s.Trim();
		}

		public static char[] instancehelper_toCharArray(string s)
		{
			return s.ToCharArray();
		}

		/// <summary>The parts around each match of the regular expression; trailing empty parts are dropped.</summary>
		public static string[] instancehelper_split(string s, string regex)
		{
			string[] parts = global::System.Text.RegularExpressions.Regex.Split(s, regex);
			int n = parts.Length;
			while (n > 1 && parts[n - 1].Length == 0)
			{
				n--;
			}
			global::System.Array.Resize(ref parts, n);
			return parts;
		}

		/// <summary>The text in the platform's charset, UTF-8.</summary>
		public static byte[] instancehelper_getBytes(string s)
		{
			return global::System.Text.Encoding.UTF8.GetBytes(s);
		}

		/// <summary>new String(bytes): the bytes read as UTF-8.</summary>
		/// <summary>new String(s): a copy of the text.</summary>
		public static string newhelper(string s)
		{
			return new string(s.ToCharArray());
		}

		public static string newhelper(byte[] bytes)
		{
			return global::System.Text.Encoding.UTF8.GetString(bytes);
		}

		public static string valueOf(object obj)
		{
			return obj == null ? "null" : obj is bool b ? (b ? "true" : "false") : obj.ToString();
		}
	}
}
