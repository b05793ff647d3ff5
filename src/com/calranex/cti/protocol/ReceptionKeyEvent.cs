using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The key for the media a device receives.
	/// </summary>
	[Serializable]
	public sealed class ReceptionKeyEvent : com.calranex.cti.protocol.DeviceEvent
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ReceptionKeyEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
