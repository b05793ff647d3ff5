/*
 * Builds a monitor-DN-info request, either empty or with a sequence number for the base and a
 * DNType kept on the request, and looks up a class by name through LoadClass.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetMonitorDNInfoRequest
	{
		public ProviderGetMonitorDNInfoRequest()
		{
		}

		public ProviderGetMonitorDNInfoRequest(int sequenceNumber, int DNType)
			: base(sequenceNumber)
		{
			this.DNType = DNType;
		}

		private static j.lang.Class LoadMonitorDNInfoRequestClass(string name)
		{
			return LoadClass(name);
		}
	}
}
