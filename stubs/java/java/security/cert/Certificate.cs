// Stand-in for the Java class library (java.security.cert), built on .NET: only the members that the project's code calls.
namespace java.security.cert
{
	public abstract partial class Certificate : java.lang.Object
	{
		public abstract byte[] getEncoded();
	}
}
