// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	/// <summary>Tells a listener that a TLS handshake completed.</summary>
	public partial class HandshakeCompletedEvent : java.lang.Object
	{
	}
}
