// Stand-in for the Java launcher: "launcher [-cp ASSEMBLY[:ASSEMBLY...]] [-Dname=value ...] CLASS
// [args...]" sets the system properties, finds CLASS by its Java name in the project's assemblies
// and those of the class path, and calls its static main(string[]).
using System;
using System.Linq;
using System.Reflection;

public static class Launcher
{
	public static int Main(string[] args)
	{
		int i = 0;
		string classPath = "";
		for (; i < args.Length && (args[i].StartsWith("-D") || args[i] == "-cp"); i++)
		{
			if (args[i] == "-cp" && i + 1 < args.Length)
			{
				classPath = args[++i];
				continue;
			}
			int eq = args[i].IndexOf('=');
			string name = eq < 0 ? args[i].Substring(2) : args[i].Substring(2, eq - 2);
			java.lang.System.setProperty(name, eq < 0 ? "" : args[i].Substring(eq + 1));
		}
		if (i >= args.Length)
		{
			Console.Error.WriteLine("Usage: launcher [-cp ASSEMBLY[:ASSEMBLY...]] [-Dname=value ...] CLASS [args...]");
			return 1;
		}
		string className = args[i];
		Type type = FindClass(className, classPath);
		MethodInfo main = type?.GetMethod("main", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string[]) }, null);
		if (main == null)
		{
			Console.Error.WriteLine("Error: Could not find or load main class " + className);
			return 1;
		}
		try
		{
			main.Invoke(null, new object[] { args.Skip(i + 1).ToArray() });
		}
		catch (TargetInvocationException e)
		{
			Console.Error.WriteLine("Exception in thread \"main\" " + e.InnerException);
			return 1;
		}
		java.lang.System.@out.flush();
		return 0;
	}

	private static Type FindClass(string name, string classPath)
	{
		foreach (string file in new[] { System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calranex.Jtapi.dll") }.Concat(classPath.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)))
		{
			// A class path entry that does not exist makes LoadFrom throw here, unlike the Java
			// launcher, which skips such entries.
			Assembly assembly = Assembly.LoadFrom(file);
			Type type = assembly.GetType(name, false);
			if (type != null)
			{
				return type;
			}
		}
		return null;
	}
}
