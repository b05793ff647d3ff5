// Stand-in for the JTAPI telephony API (javax.telephony.mobile): JTAPISentinels imports the package and calls none of its members.
namespace javax.telephony.mobile
{
	public interface MobileProvider
	{
	}
}
