/*
 * Looks up a class for the monitor-DN-info response by handing the name to LoadClass and returning
 * its result unchanged.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetMonitorDNInfoResponse
	{
		private static j.lang.Class LoadMonitorDNInfoResponseClass(string name)
		{
			return LoadClass(name);
		}
	}
}
