/*
 * Acknowledges that an enumeration was closed. It declares no fields and only returns the field
 * list cached once when the type initializes.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Acknowledges the end of a park-number enumeration.
	/// </summary>
	[Serializable]
	public sealed class GetMonitorDNCloseResponse : com.calranex.cti.protocol.Response
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.GetMonitorDNCloseResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
