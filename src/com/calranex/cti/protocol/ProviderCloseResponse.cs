/*
 * Acknowledges the end of the session with no fields of its own. Its one member hands back the
 * field list computed once for the type.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Acknowledges the end of the session.
	/// </summary>
	[Serializable]
	public sealed class ProviderCloseResponse : com.calranex.cti.protocol.Response
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ProviderCloseResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
