/*
 * Provider event naming a device whose configuration changed. It carries a DeviceConfigInfo_V2
 * with the change bitmap and the remote destination details.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A device's configuration changed.
	/// </summary>
	[Serializable]
	public sealed class ProviderDeviceConfigurationChangedEvent_V2 : com.calranex.cti.protocol.ProviderEvent
	{
		public string deviceName;

		/// <summary>
		/// This nested element stays null until set, so readers must check it first.
		/// </summary>
		public com.calranex.cti.protocol.DeviceConfigInfo_V2 deviceConfigInfo_V2;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ProviderDeviceConfigurationChangedEvent_V2"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
