// Stand-in for the Java class library (javax.security.auth.x500), built on .NET: only the members that the project's code calls.
namespace javax.security.auth.x500
{
	/// <summary>An X.500 distinguished name.</summary>
	public sealed partial class X500Principal : java.lang.Object, java.security.Principal
	{
		private readonly global::System.Security.Cryptography.X509Certificates.X500DistinguishedName name;

		internal X500Principal(global::System.Security.Cryptography.X509Certificates.X500DistinguishedName name)
		{
			this.name = name;
		}

		public string getName()
		{
			return name.Name;
		}

		public byte[] getEncoded()
		{
			return name.RawData;
		}

		public override string toString()
		{
			return name.Name;
		}
	}
}
