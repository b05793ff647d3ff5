// Stand-in for the obfuscator's runtime hook RuntimeBootstrap.BootstrapInitializer: the start hook
// does nothing, and GetString decodes no hidden string: it returns an opaque name made from the id.
namespace RuntimeBootstrap
{
	public static class BootstrapInitializer
	{
		public static void Initialize()
		{
		}

		public static string GetString(int id)
		{
			return "hidden-" + id.ToString("x8");
		}
	}
}
