/*
 * A device event with no fields of its own. Its serializable field list is computed once from the
 * class found under its full name and is returned by getSerializableFields.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A device starts transmitting media.
	/// </summary>
	[Serializable]
	public sealed class StartTransmissionEvent : com.calranex.cti.protocol.DeviceEvent
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.StartTransmissionEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
