// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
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

		/// <summary>The property, or def when it is not set.</summary>
		public static string getProperty(string key, string def)
		{
			return getProperty(key) ?? def;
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

		public static long currentTimeMillis()
		{
			return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}
