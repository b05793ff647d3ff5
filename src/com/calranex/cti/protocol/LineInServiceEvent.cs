/*
 * Line event marking an open line as in service. It adds no fields and only supplies its per-type
 * field list.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// An open line is in service.
	/// </summary>
	[Serializable]
	public sealed class LineInServiceEvent : com.calranex.cti.protocol.LineEvent
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineInServiceEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
