// Stand-in for the Java class library's java.lang package (and IKVM's string helpers),
// built on .NET: only the members that the project's code calls.
using System.Text;

namespace java.lang
{
	public partial class Object
	{
		public virtual string toString()
		{
			return new StringBuffer().append(GetType().FullName).append("@").append(Integer.toHexString(hashCode())).toString();
		}

		public virtual bool equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public virtual int hashCode()
		{
			return global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return toString();
		}

		public override bool Equals(object obj)
		{
			return equals(obj);
		}

		public override int GetHashCode()
		{
			return hashCode();
		}
	}

	/// <summary>IKVM maps java.lang.String to System.String; its instance methods are these helpers.</summary>
	public static partial class String
	{
		public static bool instancehelper_startsWith(string s, string prefix)
		{
			return s.StartsWith(prefix, global::System.StringComparison.Ordinal);
		}

		public static string valueOf(object obj)
		{
			return obj == null ? "null" : obj.ToString();
		}
	}

	public partial class StringBuffer : Object
	{
		private readonly StringBuilder sb = new StringBuilder();

		public StringBuffer()
		{
		}

		public StringBuffer(string s)
		{
			sb.Append(s);
		}

		public virtual StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
		public virtual StringBuffer append(object o) { sb.Append(String.valueOf(o)); return this; }
		public virtual StringBuffer append(int i) { sb.Append(i); return this; }
		public virtual StringBuffer append(long l) { sb.Append(l); return this; }
		public virtual StringBuffer append(char c) { sb.Append(c); return this; }
		public virtual StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }
		public override string toString() { return sb.ToString(); }
	}

	public static partial class Integer
	{
		public static string toHexString(int i)
		{
			return ((uint)i).ToString("x");
		}
	}

	public static partial class System
	{
		/// <summary>Standard output; it writes wherever Console.Out points at the time.</summary>
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(false);

		public static readonly java.io.PrintStream err = new java.io.PrintStream(true);

		private static readonly global::System.Collections.Generic.Dictionary<string, string> properties = new global::System.Collections.Generic.Dictionary<string, string>();

		public static string getProperty(string key)
		{
			lock (properties)
			{
				return properties.TryGetValue(key, out string value) ? value : null;
			}
		}

		public static string setProperty(string key, string value)
		{
			lock (properties)
			{
				string old = getProperty(key);
				properties[key] = value;
				return old;
			}
		}
	}
}
