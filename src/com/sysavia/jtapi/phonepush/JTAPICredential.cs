using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace com.sysavia.jtapi.phonepush
{
	/// <summary>
	/// What is needed to reach a phone: the CTI Manager servers (a ";"-separated list), the login and
	/// password of the application user, the phone's name and the timeout in milliseconds of each wait.
	/// </summary>
	public class JTAPICredential : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JTAPICredential(string serverName, string login, string password, string phoneName, int timeout)
		{
			this.serverName = serverName;
			this.login = login;
			this.password = password;
			this.phoneName = phoneName;
			this.timeout = timeout;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JTAPICredential(JTAPICredential cred) : this(cred.serverName, cred.login, cred.password, cred.phoneName, cred.timeout)
		{
		}

		public virtual string getServerName()
		{
			return serverName;
		}

		public virtual string getLogin()
		{
			return login;
		}

		public virtual string getPassword()
		{
			return password;
		}

		public virtual string getPhoneName()
		{
			return phoneName;
		}

		public virtual void setPhoneName(string phoneName)
		{
			this.phoneName = phoneName;
		}

		public virtual int getTimeout()
		{
			return timeout;
		}

		/// <summary>
		/// One key "server::login" for each server of the list, in list order.
		/// </summary>
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List toProviderKeys()
		{
			ArrayList keys = new ArrayList();
			string[] servers = java.lang.String.instancehelper_split(serverName, ";");
			for (int i = 0; i < servers.Length; i++)
			{
				keys.add(new StringBuilder().append(servers[i]).append("::").append(login).toString());
			}
			return keys;
		}

		/// <summary>
		/// The provider string of one server: "server;login=...;passwd=...", as CalranexJtapiPeerImpl reads it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string toConnectionString(string domain)
		{
			return new StringBuilder().append(domain).append(";login=").append(login).append(";passwd=").append(password).toString();
		}

		/// <summary>
		/// The provider string of the whole server list.
		/// </summary>
		public virtual string toConnectionString()
		{
			return toConnectionString(serverName);
		}

		/// <summary>
		/// The key of the phone's sentinel: servers, login and phone name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string toSentinelKey()
		{
			return new StringBuilder().append(serverName).append("::").append(login).append("::").append(phoneName).toString();
		}

		private string serverName;

		private string login;

		private string password;

		private string phoneName;

		private int timeout;
	}
}
