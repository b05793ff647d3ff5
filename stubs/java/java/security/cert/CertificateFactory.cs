// Stand-in for the Java class library (java.security.cert), built on .NET: only the members that the project's code calls.
namespace java.security.cert
{
	/// <summary>Reads DER-encoded X.509 certificates.</summary>
	public partial class CertificateFactory : java.lang.Object
	{
		public static CertificateFactory getInstance(string type)
		{
			if (!"X.509".Equals(type))
			{
				throw new GeneralSecurityException(type + " not found", null);
			}
			return new CertificateFactory();
		}

		/// <summary>The certificate the rest of the stream holds.</summary>
		public Certificate generateCertificate(java.io.InputStream inStream)
		{
			global::System.IO.MemoryStream bytes = new global::System.IO.MemoryStream();
			for (int b; (b = inStream.read()) != -1; )
			{
				bytes.WriteByte((byte)b);
			}
			try
			{
				return new X509Certificate(bytes.ToArray());
			}
			catch (global::System.Security.Cryptography.CryptographicException e)
			{
				throw new GeneralSecurityException("Could not parse certificate: " + e.Message, e);
			}
		}
	}
}
