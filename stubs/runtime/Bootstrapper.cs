// Stand-in for the obfuscator's runtime hook Startup.Bootstrapper: a start hook that does nothing.
namespace Startup
{
	public static class Bootstrapper
	{
		public static void Warmup()
		{
		}
	}
}
