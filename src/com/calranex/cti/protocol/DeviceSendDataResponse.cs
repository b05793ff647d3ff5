using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The device's reply to a data object, if it gave one.
	/// </summary>
	[Serializable]
	public sealed class DeviceSendDataResponse : com.calranex.cti.protocol.Response
	{
		public byte[] data;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceSendDataResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
