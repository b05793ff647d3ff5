using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A line of a device: its directory number and partition.
	/// </summary>
	[Serializable]
	public sealed class LineInfo : com.calranex.cti.protocol.ProtocolElement
	{
		public string name;

		public string partition;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineInfo"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
