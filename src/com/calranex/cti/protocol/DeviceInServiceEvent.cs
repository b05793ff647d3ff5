/*
 * Device event marking an open device as in service. It carries nothing beyond the base device
 * event and supplies only its cached field list.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// An open device is in service.
	/// </summary>
	[Serializable]
	public sealed class DeviceInServiceEvent : com.calranex.cti.protocol.DeviceEvent
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceInServiceEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
