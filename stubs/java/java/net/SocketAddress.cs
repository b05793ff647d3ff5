// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
namespace java.net
{
	public abstract partial class SocketAddress : java.lang.Object
	{
	}
}
