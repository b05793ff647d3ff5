/*
 * Looks up a class for the device-info request by handing the name to LoadClass and returning its
 * result unchanged.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetDeviceInfoRequest
	{
		private static j.lang.Class LoadDeviceInfoRequestClass(string name)
		{
			return LoadClass(name);
		}
	}
}
