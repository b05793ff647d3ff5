/*
 * Acknowledgement for a device close with no fields of its own. Its only member returns the field
 * list cached once for the type.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Acknowledges the close of a device.
	/// </summary>
	[Serializable]
	public sealed class DeviceCloseResponse : com.calranex.cti.protocol.Response
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceCloseResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
