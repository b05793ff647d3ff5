// Stand-in for the JTAPI telephony API (javax.telephony.privatedata): JTAPISentinels imports the package and calls none of its members.
namespace javax.telephony.privatedata
{
	public interface PrivateData
	{
	}
}
