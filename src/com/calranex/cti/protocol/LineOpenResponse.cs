using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The handle the server gives an opened line; its requests and events carry it.
	/// </summary>
	[Serializable]
	public sealed class LineOpenResponse : com.calranex.cti.protocol.Response
	{
		public int callManagerID;

		public int lineID;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineOpenResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
