using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The key for the media a device transmits.
	/// </summary>
	[Serializable]
	public sealed class TransmissionKeyEvent : com.calranex.cti.protocol.DeviceEvent
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.TransmissionKeyEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
