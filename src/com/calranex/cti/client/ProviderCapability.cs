namespace com.calranex.cti.client
{
	/// <summary>
	/// A change of the provider's rights or capabilities: the bits that changed (16 control any
	/// device, 32 modify calling party, 64 monitor park numbers, 128 record, 256 monitor, 512 IPv6,
	/// 1024 auto pickup), the new rights, the capability bits that flipped and the new mask.
	/// </summary>
	public class ProviderCapability : java.lang.Object
	{
		public readonly int changedRights;
		public readonly bool controlAnyDevice;
		public readonly bool monitorParkDN;
		public readonly bool modifyCallingParty;
		public readonly bool record;
		public readonly bool monitor;
		public readonly bool supportIPv6;
		public readonly int changedCapabilities;
		public readonly int capabilityMask;
		public readonly bool autoPickup;

		public ProviderCapability(int changedRights, bool controlAnyDevice, bool monitorParkDN, bool modifyCallingParty, bool record, bool monitor, bool supportIPv6, int changedCapabilities, int capabilityMask, bool autoPickup)
		{
			this.changedRights = changedRights;
			this.controlAnyDevice = controlAnyDevice;
			this.monitorParkDN = monitorParkDN;
			this.modifyCallingParty = modifyCallingParty;
			this.record = record;
			this.monitor = monitor;
			this.supportIPv6 = supportIPv6;
			this.changedCapabilities = changedCapabilities;
			this.capabilityMask = capabilityMask;
			this.autoPickup = autoPickup;
		}
	}
}
