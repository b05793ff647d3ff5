using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A call on a device needs a media channel opened.
	/// </summary>
	[Serializable]
	public sealed class DeviceCallOpenLogicalChannelEvent : com.calranex.cti.protocol.DeviceEvent
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceCallOpenLogicalChannelEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
