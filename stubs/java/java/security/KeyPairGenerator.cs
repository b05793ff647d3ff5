// Stand-in for the Java class library (java.security), built on .NET: only the members that the project's code calls.
namespace java.security
{
	/// <summary>Makes RSA key pairs, with .NET's RSA.</summary>
	public partial class KeyPairGenerator : java.lang.Object
	{
		private int keysize = 2048;

		public static KeyPairGenerator getInstance(string algorithm)
		{
			if (!"RSA".Equals(algorithm))
			{
				throw new GeneralSecurityException(algorithm + " KeyPairGenerator not available", null);
			}
			return new KeyPairGenerator();
		}

		public virtual void initialize(int keysize)
		{
			this.keysize = keysize;
		}

		public virtual KeyPair generateKeyPair()
		{
			using (global::System.Security.Cryptography.RSACryptoServiceProvider rsa = new global::System.Security.Cryptography.RSACryptoServiceProvider(keysize))
			{
				Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair pair = Org.BouncyCastle.Security.DotNetUtilities.GetRsaKeyPair(rsa);
				return new KeyPair(new RSAKeyImpl(pair.Public), new RSAKeyImpl(pair.Private));
			}
		}
	}
}
