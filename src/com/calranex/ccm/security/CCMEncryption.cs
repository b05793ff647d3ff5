using System.Security.Cryptography;
using System.Text;

namespace com.calranex.ccm.security
{
	/// <summary>
	/// Keeps a password in a form that does not show it: its SHA-256 digest in Base64. Only this
	/// form is sent (inside the session encryption of CCMAsymmetricEncryption); the CTI Manager
	/// compares it with the digest of the password it holds.
	/// </summary>
	public class CCMEncryption : java.lang.Object
	{
		private readonly IEncLogger logger;

		public CCMEncryption(IEncLogger logger)
		{
			this.logger = logger;
		}

		public virtual string encryptPassword(string password)
		{
			try
			{
				using (SHA256 sha = SHA256.Create())
				{
					return global::System.Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
				}
			}
			catch (global::System.Exception e)
			{
				logger?.fatal(new java.lang.StringBuffer().append("CCMEncryption.encryptPassword failed: ").append(java.lang.Throwable.instancehelper_toString(e)).toString());
				throw;
			}
		}
	}
}
