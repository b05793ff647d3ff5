// Stand-in for the Java class library (javax.net), built on .NET: only the members that the project's code calls.
namespace javax.net
{
	/// <summary>Makes sockets; a factory that cannot make unconnected ones says so.</summary>
	public abstract partial class SocketFactory : java.lang.Object
	{
		public virtual java.net.Socket createSocket()
		{
			throw new java.net.SocketException("Unconnected sockets not implemented");
		}
	}
}
