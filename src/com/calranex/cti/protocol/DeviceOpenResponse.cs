using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The handle the server gives an opened device; its requests and events carry it.
	/// </summary>
	[Serializable]
	public sealed class DeviceOpenResponse : com.calranex.cti.protocol.Response
	{
		public int callManagerID;

		public int deviceID;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceOpenResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
