// Stand-in for the Java class library (java.lang.reflect), built on .NET: only the members that the project's code calls.
namespace java.lang.reflect
{
	public sealed partial class Array : Object
	{
		/// <summary>A new array of that component class and length.</summary>
		public static object newInstance(Class componentType, int length)
		{
			return global::System.Array.CreateInstance(componentType.type, length);
		}
	}
}
