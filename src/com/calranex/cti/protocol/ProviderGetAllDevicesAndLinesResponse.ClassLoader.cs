/*
 * Looks up a class for the all-devices-and-lines response by handing the name to LoadClass and
 * returning its result unchanged.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetAllDevicesAndLinesResponse
	{
		private static j.lang.Class LoadAllDevicesResponseClass(string name)
		{
			return LoadClass(name);
		}
	}
}
