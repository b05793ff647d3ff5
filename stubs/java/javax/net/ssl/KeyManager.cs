// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	/// <summary>The certificates (with their private keys) a TLS peer may show.</summary>
	public interface KeyManager
	{
	}
}
