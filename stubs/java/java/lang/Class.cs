// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
using System.Collections.Generic;
using System.Reflection;

namespace java.lang
{
	/// <summary>A Java class object over a .NET type; one object a type, as in Java.</summary>
	public sealed partial class Class : Object
	{
		private static readonly Dictionary<global::System.Type, Class> classes = new Dictionary<global::System.Type, Class>();

		internal readonly global::System.Type type;

		private Class(global::System.Type type)
		{
			this.type = type;
		}

		internal static Class forType(global::System.Type type)
		{
			lock (classes)
			{
				if (!classes.TryGetValue(type, out Class cls))
				{
					cls = new Class(type);
					classes.Add(type, cls);
				}
				return cls;
			}
		}

		/// <summary>The class of that full name in any loaded assembly.</summary>
		public static Class forName(string className)
		{
			foreach (Assembly assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
			{
				global::System.Type type = assembly.GetType(className, false);
				if (type != null)
				{
					return forType(type);
				}
			}
			throw new ClassNotFoundException(className);
		}

		public string getName()
		{
			return type.FullName;
		}

		public Class getSuperclass()
		{
			return type.BaseType == null || type == typeof(Object) ? null : forType(type.BaseType);
		}

		public bool isArray()
		{
			return type.IsArray;
		}

		public Class getComponentType()
		{
			return type.IsArray ? forType(type.GetElementType()) : null;
		}

		public bool isAssignableFrom(Class cls)
		{
			return type.IsAssignableFrom(cls.type);
		}

		public object newInstance()
		{
			return global::System.Activator.CreateInstance(type);
		}

		/// <summary>The fields this class declares, in declaration order.</summary>
		public reflect.Field[] getDeclaredFields()
		{
			List<FieldInfo> declared = new List<FieldInfo>(type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
			declared.Sort((a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
			return declared.ConvertAll(field => new reflect.Field(field)).ToArray();
		}
	}
}
