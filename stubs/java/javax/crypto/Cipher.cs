// Stand-in for the Java class library (javax.crypto), built on .NET: only the members that the project's code calls.
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace javax.crypto
{
	/// <summary>RSA with PKCS#1 padding, either key for either direction (a private key encrypts
	/// with block type 1, which .NET's RSA cannot), through BouncyCastle.</summary>
	public partial class Cipher : java.lang.Object
	{
		public const int ENCRYPT_MODE = 1;

		public const int DECRYPT_MODE = 2;

		private readonly IBufferedCipher cipher;

		private Cipher(IBufferedCipher cipher)
		{
			this.cipher = cipher;
		}

		public static Cipher getInstance(string transformation)
		{
			try
			{
				return new Cipher(CipherUtilities.GetCipher(transformation));
			}
			catch (SecurityUtilityException e)
			{
				throw new java.security.GeneralSecurityException("Cannot find any provider supporting " + transformation, e);
			}
		}

		public void init(int opmode, java.security.Key key)
		{
			cipher.Init(opmode == ENCRYPT_MODE, ((java.security.RSAKeyImpl)key).key);
		}

		public byte[] doFinal(byte[] input)
		{
			try
			{
				return cipher.DoFinal(input);
			}
			catch (CryptoException e)
			{
				throw new java.security.GeneralSecurityException(e.Message, e);
			}
		}
	}
}
