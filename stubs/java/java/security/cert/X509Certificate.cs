// Stand-in for the Java class library (java.security.cert), built on .NET: only the members that the project's code calls.
namespace java.security.cert
{
	/// <summary>An X.509 certificate, read by .NET.</summary>
	public partial class X509Certificate : Certificate
	{
		internal readonly global::System.Security.Cryptography.X509Certificates.X509Certificate2 certificate;

		internal X509Certificate(byte[] encoded)
		{
			certificate = new global::System.Security.Cryptography.X509Certificates.X509Certificate2(encoded);
		}

		public override byte[] getEncoded()
		{
			return certificate.RawData;
		}

		public virtual javax.security.auth.x500.X500Principal getIssuerX500Principal()
		{
			return new javax.security.auth.x500.X500Principal(certificate.IssuerName);
		}

		public virtual java.math.BigInteger getSerialNumber()
		{
			// .NET gives the serial number's bytes least significant first.
			byte[] serial = certificate.GetSerialNumber();
			global::System.Array.Reverse(serial);
			return new java.math.BigInteger(serial);
		}

		public override string toString()
		{
			return "[subject: " + certificate.Subject + ", issuer: " + certificate.Issuer + ", serial: " + certificate.SerialNumber + ", valid until: " + certificate.NotAfter.ToUniversalTime().ToString("u") + "]";
		}
	}
}
