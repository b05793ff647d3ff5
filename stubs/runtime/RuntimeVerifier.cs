// Stand-in for the obfuscator's runtime hook RuntimeVerifier: a start hook that does nothing.
public static class RuntimeVerifier
{
	public static void Initialize()
	{
	}
}
