// Stand-in for the obfuscator's runtime hook RuntimeInitializer: a start hook that does nothing.
public static class RuntimeInitializer
{
	public static void Initialize()
	{
	}
}
