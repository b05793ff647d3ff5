using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The answer to a request the server could not carry out: an error code and its text.
	/// </summary>
	[Serializable]
	public sealed class FailureResponse : com.calranex.cti.protocol.Response
	{
		public int result;

		public string description;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.FailureResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
