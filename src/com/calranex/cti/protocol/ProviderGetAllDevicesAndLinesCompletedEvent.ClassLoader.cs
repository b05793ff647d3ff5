/*
 * Gives this partial class a private helper that passes a class name to LoadClass and returns its
 * result.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetAllDevicesAndLinesCompletedEvent
	{
		private static j.lang.Class LoadAllDevicesEventClass(string name)
		{
			return LoadClass(name);
		}
	}
}
