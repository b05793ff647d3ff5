// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	public static partial class Byte
	{
		/// <summary>The class of the primitive byte.</summary>
		public static readonly Class TYPE = Class.forType(typeof(byte));
	}
}
