// Stand-in for the JTAPI telephony API (javax.telephony.media.events): JTAPISentinels imports the package and calls none of its members.
namespace javax.telephony.media.events
{
	public interface MediaEv
	{
	}
}
