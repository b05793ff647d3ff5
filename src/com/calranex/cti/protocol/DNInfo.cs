/*
 * Pairs a directory number's name with its partition as two strings, both null until set. The type
 * adds no behavior beyond its cached field list.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A directory number and its partition.
	/// </summary>
	[Serializable]
	public sealed class DNInfo : com.calranex.cti.protocol.ProtocolElement
	{
		public string name;

		public string partition;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DNInfo"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
