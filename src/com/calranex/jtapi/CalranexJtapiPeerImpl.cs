using javax.telephony;

namespace com.calranex.jtapi
{
	/// <summary>
	/// The JTAPI peer of the CTI Manager: it opens a provider from a provider string of the form
	/// "server[;server...];login=LOGIN;passwd=PASSWORD".
	/// </summary>
	public class CalranexJtapiPeerImpl : java.lang.Object, JtapiPeer
	{
		public CalranexJtapiPeerImpl()
		{
		}

		/// <summary>
		/// A provider open (and in service) on the string's servers with its login and password; the
		/// arguments are separated by ";", those without "=" being the servers, tried in turn.
		/// </summary>
		public virtual Provider getProvider(string providerString)
		{
			string servers = null;
			string login = null;
			string password = null;
			string[] args = java.lang.String.instancehelper_split(providerString, ";");
			for (int i = 0; i < args.Length; i++)
			{
				if (java.lang.String.instancehelper_startsWith(args[i], "login="))
				{
					login = java.lang.String.instancehelper_substring(args[i], 6);
				}
				else if (java.lang.String.instancehelper_startsWith(args[i], "passwd="))
				{
					password = java.lang.String.instancehelper_substring(args[i], 7);
				}
				else
				{
					servers = servers == null ? args[i] : new java.lang.StringBuffer().append(servers).append(";").append(args[i]).toString();
				}
			}
			return new ProviderImpl(servers, login, password);
		}
	}
}
