/*
 * An empty acknowledgement of an answer request: it adds no fields of its own and only hands the
 * base class its cached field list.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The server answered the call.
	/// </summary>
	[Serializable]
	public sealed class CallAnswerResponse : com.calranex.cti.protocol.Response
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallAnswerResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
