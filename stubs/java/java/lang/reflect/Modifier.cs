// Stand-in for the Java class library (java.lang.reflect), built on .NET: only the members that the project's code calls.
namespace java.lang.reflect
{
	public partial class Modifier : Object
	{
		public const int PUBLIC = 0x0001;
		public const int PRIVATE = 0x0002;
		public const int PROTECTED = 0x0004;
		public const int STATIC = 0x0008;
		public const int FINAL = 0x0010;
		public const int TRANSIENT = 0x0080;

		public static bool isStatic(int mod)
		{
			return (mod & STATIC) != 0;
		}
	}
}
