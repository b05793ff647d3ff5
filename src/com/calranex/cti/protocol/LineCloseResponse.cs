/*
 * Reply confirming a line close, with no fields of its own beyond what its cached field list
 * describes.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The server closed the line.
	/// </summary>
	[Serializable]
	public sealed class LineCloseResponse : com.calranex.cti.protocol.Response
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineCloseResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
