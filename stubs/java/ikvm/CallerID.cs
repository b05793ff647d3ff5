// Stand-in for the IKVM runtime (ikvm.internal): the converted code imports the namespace and calls none of its members.
namespace ikvm.@internal
{
	public sealed class CallerID
	{
	}
}
