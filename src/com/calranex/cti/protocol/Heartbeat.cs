using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Sent by each side while the connection is idle, to show it is alive.
	/// </summary>
	[Serializable]
	public sealed class Heartbeat : com.calranex.cti.protocol.Message
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.Heartbeat"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
