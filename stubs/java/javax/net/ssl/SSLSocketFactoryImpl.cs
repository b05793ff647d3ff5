// Stand-in for the Java class library (javax.net.ssl), built on .NET: only the members that the project's code calls.
namespace javax.net.ssl
{
	/// <summary>The socket factory of an SSLContext.</summary>
	internal sealed class SSLSocketFactoryImpl : SSLSocketFactory
	{
		private readonly SSLContext context;

		internal SSLSocketFactoryImpl(SSLContext context)
		{
			this.context = context;
		}

		public override java.net.Socket createSocket()
		{
			return new SSLSocketImpl(context, null);
		}
	}
}
