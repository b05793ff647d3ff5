/*
 * Describes a device configuration change as an int bitmap, plus an array of RemoteDestinationInfo
 * entries and the isMyAppLastToSetActiveRD flag.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// What changed in a device's configuration.
	/// </summary>
	[Serializable]
	public sealed class DeviceConfigInfo_V2 : com.calranex.cti.protocol.ProtocolElement
	{
		public int deviceConfigChangeBitMap;

		/// <summary>
		/// The array stays null until set, so readers must check it before iterating.
		/// </summary>
		public com.calranex.cti.protocol.RemoteDestinationInfo[] remoteDestinationsInfo;

		public bool isMyAppLastToSetActiveRD;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceConfigInfo_V2"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
