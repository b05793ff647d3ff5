using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The monitoring call on the monitoring line: its leg there.
	/// </summary>
	[Serializable]
	public sealed class LineStartMonitorResponse : com.calranex.cti.protocol.Response
	{
		public int callManagerID;

		public int callID;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineStartMonitorResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
