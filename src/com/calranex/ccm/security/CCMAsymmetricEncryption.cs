using System.Security.Cryptography;
using System.Text;

namespace com.calranex.ccm.security
{
	/// <summary>
	/// The session encryption of a secret sent at provider open. getKey() makes a fresh AES-128 key
	/// (32 hex digits); the secret is encrypted with it (AES-CBC, PKCS7, the 16-byte IV first); the
	/// key followed by the server's nonce is encrypted with the RSA public key the server sent at
	/// init (a CSP public key blob), with OAEP padding, which FIPS mode allows too. Only the holder
	/// of the private key can read the key, and the nonce ties it to this session.
	/// </summary>
	public class CCMAsymmetricEncryption : java.lang.Object
	{
		private readonly IAsymEncLogger logger;

		public CCMAsymmetricEncryption(IAsymEncLogger logger)
		{
			this.logger = logger;
		}

		public virtual string getKey()
		{
			byte[] key = new byte[16];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
			{
				random.GetBytes(key);
			}
			StringBuilder hex = new StringBuilder();
			foreach (byte b in key)
			{
				hex.Append(b.ToString("x2"));
			}
			return hex.ToString();
		}

		public virtual byte[] encryptText_symmetric(string text, string key)
		{
			try
			{
				using (Aes aes = Aes.Create())
				{
					aes.Mode = CipherMode.CBC;
					aes.Padding = PaddingMode.PKCS7;
					aes.Key = hexBytes(key);
					aes.GenerateIV();
					byte[] plain = Encoding.UTF8.GetBytes(text);
					using (ICryptoTransform encryptor = aes.CreateEncryptor())
					{
						byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
						byte[] result = new byte[aes.IV.Length + cipher.Length];
						global::System.Array.Copy(aes.IV, result, aes.IV.Length);
						global::System.Array.Copy(cipher, 0, result, aes.IV.Length, cipher.Length);
						return result;
					}
				}
			}
			catch (global::System.Exception e)
			{
				fail("encryptText_symmetric", e);
				throw;
			}
		}

		public virtual byte[] encryptText_asymmetric(string text, byte[] certificate, bool fips)
		{
			try
			{
				using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
				{
					rsa.ImportCspBlob(certificate);
					logger?.debug(new java.lang.StringBuffer().append("CCMAsymmetricEncryption: encrypting with a ").append(rsa.KeySize).append("-bit server key").toString());
					return rsa.Encrypt(Encoding.UTF8.GetBytes(text), true);
				}
			}
			catch (global::System.Exception e)
			{
				fail("encryptText_asymmetric", e);
				throw;
			}
		}

		private void fail(string step, global::System.Exception e)
		{
			logger?.fatal(new java.lang.StringBuffer().append("CCMAsymmetricEncryption.").append(step).append(" failed: ").append(java.lang.Throwable.instancehelper_toString(e)).toString());
		}

		private static byte[] hexBytes(string hex)
		{
			byte[] bytes = new byte[hex.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = global::System.Convert.ToByte(hex.Substring(i * 2, 2), 16);
			}
			return bytes;
		}
	}
}
