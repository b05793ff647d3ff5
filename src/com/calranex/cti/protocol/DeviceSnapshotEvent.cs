using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A device's state, in answer to a snapshot.
	/// </summary>
	[Serializable]
	public sealed class DeviceSnapshotEvent : com.calranex.cti.protocol.DeviceEvent
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceSnapshotEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
