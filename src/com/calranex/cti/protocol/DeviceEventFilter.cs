using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The device notifications the client asks for when it opens a device.
	/// </summary>
	[Serializable]
	public sealed class DeviceEventFilter : com.calranex.cti.protocol.ProtocolElement
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceEventFilter"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
