// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	public partial class Object
	{
		public Class getClass()
		{
			return Class.forType(GetType());
		}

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

		/// <summary>obj.equals(other) for any object, as IKVM calls it (a null obj throws NullPointerException).</summary>
		public static bool instancehelper_equals(object obj, object other)
		{
			if (obj == null)
			{
				throw new NullPointerException();
			}
			return obj.Equals(other);
		}

		public override string ToString()
		{
			return toString();
		}

		/// <summary>o.toString() for any object.</summary>
		public static string instancehelper_toString(object o)
		{
			return o.ToString();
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
}
