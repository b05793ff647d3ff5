// Stand-in for the JTAPI telephony API (javax.telephony.media): JTAPISentinels imports the package and calls none of its members.
namespace javax.telephony.media
{
	public interface MediaTerminalConnection
	{
	}
}
