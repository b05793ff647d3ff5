// Stand-in for the JTAPI telephony API (javax.telephony): only the members that the project's code calls.
using System;

namespace javax.telephony
{
	/// <summary>Creates the JTAPI peer named at run time; the peer's class is not referenced at compile time.</summary>
	public class JtapiPeerFactory : java.lang.Object
	{
		/// <summary>A new instance of the class named peerName, or of "DefaultJtapiPeer" when it is null,
		/// searched by full name among the loaded assemblies.</summary>
		public static JtapiPeer getJtapiPeer(string peerName)
		{
			string name = peerName == null ? "DefaultJtapiPeer" : peerName;
			try
			{
				foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type type = assembly.GetType(name, false);
					if (type != null)
					{
						return (JtapiPeer)Activator.CreateInstance(type);
					}
				}
			}
			catch (Exception e)
			{
				throw new JtapiPeerUnavailableException("The JtapiPeer class \"" + name + "\" could not be created.", e);
			}
			throw new JtapiPeerUnavailableException("The JtapiPeer class \"" + name + "\" was not found.", null);
		}
	}
}
