using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A party of a feature activation: its directory number and partition.
	/// </summary>
	[Serializable]
	public sealed class PartyInfo : com.calranex.cti.protocol.ProtocolElement
	{
		public string partyDN;

		public string partition;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.PartyInfo"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
