/*
 * Callback interface for session-wide notices that do not belong to one open line: service state,
 * capabilities, device and line restriction or activation, feature activation and device
 * configuration changes.
 */
namespace com.calranex.cti.client
{
	/// <summary>What a provider tells the application that opened it.</summary>
	public interface ICCNProviderEvents
	{
		/// <summary>Whether the application wants to hear when devices unregister.</summary>
		bool getDeviceRegisteredEnabled();

		void ProviderInService();

		void ProviderOutOfService(int reason);

		void ProviderCapabilityChanged(ProviderCapability capability);

		void DeviceRestricted(ICCNDevice device, int reason);

		/// <summary>
		/// Carries the device as well as the line, since a line counts as restricted when its
		/// device is.
		/// </summary>
		void LineRestricted(ICCNDevice device, ICCNLine line, int reason);

		void DeviceActivated(ICCNDevice device);

		void LineActivated(ICCNDevice device, ICCNLine line);

		void FeatureActivated(int featureID, string deviceName, string dialedDigits, string calledParty, string callingParty, string lastRedirectingParty, string originalCalledPartition, string calledPartition, string callingPartition, string lastRedirectingPartition, string reserved, string globalizedCallingParty);

		void ProviderDeviceConfigurationChanged_V2(ICCNDevice device, CCNRemoteDestinationInfo[] remoteDestinations);
	}
}
