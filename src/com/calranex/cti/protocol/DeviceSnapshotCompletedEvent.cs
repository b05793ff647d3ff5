/*
 * Device event signalling that a snapshot of the device has finished. It has no fields of its own,
 * only the field list computed once per type.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A device snapshot is complete.
	/// </summary>
	[Serializable]
	public sealed class DeviceSnapshotCompletedEvent : com.calranex.cti.protocol.DeviceEvent
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceSnapshotCompletedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
