// Stand-in for the Java class library (java.security), built on .NET: only the members that the project's code calls.
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.X509;

namespace java.security
{
	/// <summary>One half of an RSA key pair (the provider's key class).</summary>
	internal sealed class RSAKeyImpl : java.lang.Object, PublicKey, PrivateKey
	{
		internal readonly AsymmetricKeyParameter key;

		internal RSAKeyImpl(AsymmetricKeyParameter key)
		{
			this.key = key;
		}

		public byte[] getEncoded()
		{
			return key.IsPrivate ? PrivateKeyInfoFactory.CreatePrivateKeyInfo(key).GetDerEncoded() : SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(key).GetDerEncoded();
		}
	}
}
