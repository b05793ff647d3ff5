// Stand-in for the obfuscator's runtime hook RuntimeSupport.AssemblyLoader: a start hook that does nothing.
namespace RuntimeSupport
{
	public static class AssemblyLoader
	{
		public static void EnsureStarted()
		{
		}
	}
}
