using System;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// An event for one open device, named by the handle its DeviceOpenResponse gave.
	/// </summary>
	[Serializable]
	public abstract class DeviceEvent : com.calranex.cti.protocol.Event
	{
		public int callManagerID;

		public int deviceID;
	}
}
