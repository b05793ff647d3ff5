/*
 * Holds a device type code and a configured-port count, both set once by the constructor and then
 * read back through getters.
 */
using IKVM.Attributes;

namespace com.calranex.cti.client
{
	public class MediaDeviceConfigInfo : java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int deviceType;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int configuredPorts;

		[LineNumberTable(new byte[] { 159, 150, 104, 103, 103 })]
		public MediaDeviceConfigInfo(int deviceType, int configuredPorts)
		{
			// Both values are stored as given, with no range check, so zero or negative values are
			// kept.
			this.deviceType = deviceType;
			this.configuredPorts = configuredPorts;
		}

		public virtual int getDeviceType()
		{
			return deviceType;
		}

		public virtual int getConfiguredPorts()
		{
			return configuredPorts;
		}
	}
}
