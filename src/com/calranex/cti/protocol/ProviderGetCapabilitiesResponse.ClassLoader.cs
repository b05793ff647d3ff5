/*
 * Looks up a class for the capabilities response by handing the name to LoadClass and returning
 * its result unchanged.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetCapabilitiesResponse
	{
		private static j.lang.Class LoadCapabilitiesResponseClass(string name)
		{
			return LoadClass(name);
		}
	}
}
