// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	public static partial class System
	{
		private static SecurityManager security;

		public static void setSecurityManager(SecurityManager sm)
		{
			security = sm;
		}

		public static SecurityManager getSecurityManager()
		{
			return security;
		}

		/// <summary>Ends the process, once the security manager (if any) allows it.</summary>
		public static void exit(int status)
		{
			if (security != null)
			{
				security.checkExit(status);
			}
			@out.flush();
			global::System.Environment.Exit(status);
		}

		/// <summary>The system properties, with os.name the name of this system as Java gives it.</summary>
		public static java.util.Properties getProperties()
		{
			java.util.Properties properties = new java.util.Properties();
			lock (System.properties)
			{
				foreach (global::System.Collections.Generic.KeyValuePair<string, string> property in System.properties)
				{
					properties.put(property.Key, property.Value);
				}
			}
			if (properties.getProperty("os.name") == null)
			{
				global::System.PlatformID platform = global::System.Environment.OSVersion.Platform;
				properties.put("os.name", platform == global::System.PlatformID.Unix ? "Linux" : platform == global::System.PlatformID.MacOSX ? "Mac OS X" : "Windows");
			}
			return properties;
		}
	}
}
