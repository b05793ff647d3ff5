/*
 * Gives the capabilities request an empty constructor and one that passes the sequence number to
 * the base, and looks up a class by name through LoadClass.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetCapabilitiesRequest
	{
		public ProviderGetCapabilitiesRequest()
		{
		}

		public ProviderGetCapabilitiesRequest(int sequenceNumber)
			: base(sequenceNumber)
		{
		}

		private static j.lang.Class LoadCapabilitiesRequestClass(string name)
		{
			return LoadClass(name);
		}
	}
}
