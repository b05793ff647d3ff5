/*
 * Looks up a class for the single-device-and-lines completed event by handing the name to
 * LoadClass and returning its result.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetSingleDeviceAndLinesCompletedEvent
	{
		private static j.lang.Class LoadSingleDeviceEventClass(string name)
		{
			return LoadClass(name);
		}
	}
}
