namespace com.calranex.cti.client
{
	/// <summary>A SIP URL: host, user, port, transport (TRANSPORTTYPE) and URL type (URLTYPE).</summary>
	public class CCNSipUrl : java.lang.Object
	{
		public string host;

		public string user;

		public int port;

		public int transPortType;

		public int urlType;
	}
}
