namespace com.calranex.cti.client
{
	/// <summary>What an open device tells its observer.</summary>
	public interface ICCNDeviceEvents
	{
		void DeviceInService(ICCNDevice device);

		void DeviceOutOfService(ICCNDevice device, int reason);

		void DeviceClosed(ICCNDevice device, int reason);
	}
}
