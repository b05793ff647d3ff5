/*
 * An empty reply to a drop request: no fields of its own, just the per-type field list that
 * getSerializableFields returns to the base class.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The server dropped the leg.
	/// </summary>
	[Serializable]
	public sealed class CallDropResponse : com.calranex.cti.protocol.Response
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallDropResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
