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
