// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	/// <summary>The TLS handshake failed.</summary>
	public partial class SSLHandshakeException : java.io.IOException
	{
		public SSLHandshakeException(string reason) : base(reason)
		{
		}
	}
}
