// Stand-in for the IKVM runtime's ikvm.internal and ikvm.runtime namespaces, which converted files
// import without using a member of them.
namespace ikvm.@internal
{
	/// <summary>The caller identity IKVM passes to caller-sensitive methods.</summary>
	public sealed class CallerID
	{
	}
}

namespace ikvm.runtime
{
	/// <summary>IKVM's runtime helpers.</summary>
	public static class Util
	{
	}
}
