// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	/// <summary>Makes TLS sockets; the security settings give the concrete factory.</summary>
	public abstract partial class SSLSocketFactory : SocketFactory
	{
	}
}
