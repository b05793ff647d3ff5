// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
using System.Net;

namespace java.net
{
	/// <summary>An IP address, over the .NET one.</summary>
	public partial class InetAddress : java.lang.Object
	{
		internal readonly IPAddress address;

		private readonly string hostName;

		private InetAddress(IPAddress address) : this(address, null)
		{
		}

		private InetAddress(IPAddress address, string hostName)
		{
			this.address = address;
			this.hostName = hostName;
		}

		/// <summary>The address a literal names, or the first the host name resolves to.</summary>
		public static InetAddress getByName(string host)
		{
			if (IPAddress.TryParse(host, out IPAddress literal))
			{
				return new InetAddress(literal);
			}
			try
			{
				return new InetAddress(Dns.GetHostAddresses(host)[0]);
			}
			catch (global::System.Exception e) when (e is global::System.Net.Sockets.SocketException || e is global::System.IndexOutOfRangeException)
			{
				throw new UnknownHostException(host + ": " + e.Message);
			}
		}

		/// <summary>This machine: its host name, and the first IPv4 address of its interfaces that are up
		/// (no name service is asked), else the loopback address.</summary>
		public static InetAddress getLocalHost()
		{
			IPAddress local = IPAddress.Loopback;
			foreach (global::System.Net.NetworkInformation.NetworkInterface nic in global::System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
			{
				if (nic.OperationalStatus != global::System.Net.NetworkInformation.OperationalStatus.Up || nic.NetworkInterfaceType == global::System.Net.NetworkInformation.NetworkInterfaceType.Loopback)
				{
					continue;
				}
				foreach (global::System.Net.NetworkInformation.UnicastIPAddressInformation unicast in nic.GetIPProperties().UnicastAddresses)
				{
					if (unicast.Address.AddressFamily == global::System.Net.Sockets.AddressFamily.InterNetwork)
					{
						return new InetAddress(unicast.Address, Dns.GetHostName());
					}
				}
			}
			return new InetAddress(local, Dns.GetHostName());
		}

		/// <summary>The host name this address was made with, else its text.</summary>
		public virtual string getHostName()
		{
			return hostName ?? address.ToString();
		}

		public virtual string getHostAddress()
		{
			return address.ToString();
		}
	}
}
