/*
 * Looks up a class for the device-info response by handing the name to LoadClass and returning its
 * result unchanged.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetDeviceInfoResponse
	{
		private static j.lang.Class LoadDeviceInfoResponseClass(string name)
		{
			return LoadClass(name);
		}
	}
}
