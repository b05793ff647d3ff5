// Stand-in for the Java class library (java.lang.reflect), built on .NET: only the members that the project's code calls.
using System.Reflection;

namespace java.lang.reflect
{
	/// <summary>A field of a class, over the .NET field.</summary>
	public sealed partial class Field : Object
	{
		private readonly FieldInfo field;

		internal Field(FieldInfo field)
		{
			this.field = field;
		}

		public string getName()
		{
			return field.Name;
		}

		public Class getType()
		{
			return Class.forType(field.FieldType);
		}

		public int getModifiers()
		{
			return (field.IsPublic ? Modifier.PUBLIC : 0) | (field.IsPrivate ? Modifier.PRIVATE : 0) | (field.IsFamily ? Modifier.PROTECTED : 0)
				| (field.IsStatic ? Modifier.STATIC : 0) | (field.IsInitOnly || field.IsLiteral ? Modifier.FINAL : 0) | (field.IsNotSerialized ? Modifier.TRANSIENT : 0);
		}

		public object get(object obj)
		{
			return field.GetValue(obj);
		}

		public void set(object obj, object value)
		{
			field.SetValue(obj, value);
		}

		public int getInt(object obj)
		{
			return (int)field.GetValue(obj);
		}

		public void setInt(object obj, int i)
		{
			field.SetValue(obj, i);
		}

		public bool getBoolean(object obj)
		{
			return (bool)field.GetValue(obj);
		}

		public void setBoolean(object obj, bool z)
		{
			field.SetValue(obj, z);
		}
	}
}
