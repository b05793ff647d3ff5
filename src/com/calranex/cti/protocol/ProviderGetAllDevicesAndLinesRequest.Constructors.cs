/*
 * Gives the all-devices-and-lines request an empty constructor and one that hands the sequence
 * number to the base, and looks up a class by name through LoadClass.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetAllDevicesAndLinesRequest
	{
		public ProviderGetAllDevicesAndLinesRequest()
		{
		}

		public ProviderGetAllDevicesAndLinesRequest(int sequenceNumber)
			: base(sequenceNumber)
		{
		}

		private static j.lang.Class LoadAllDevicesRequestClass(string name)
		{
			return LoadClass(name);
		}
	}
}
