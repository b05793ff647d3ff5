// Stand-in for the Java class library (java.net), built on .NET: only the members that the project's code calls.
using System.Net;

namespace java.net
{
	/// <summary>An IP address, over the .NET one.</summary>
	public partial class InetAddress : java.lang.Object
	{
		internal readonly IPAddress address;

		private InetAddress(IPAddress address)
		{
			this.address = address;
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
	}
}
