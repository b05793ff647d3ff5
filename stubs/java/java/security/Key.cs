// Stand-in for the Java class library (java.security), built on .NET: only the members that the project's code calls.
namespace java.security
{
	public interface Key
	{
		/// <summary>The key in its standard encoding: X.509 SubjectPublicKeyInfo for a public key,
		/// PKCS#8 for a private one.</summary>
		byte[] getEncoded();
	}
}
