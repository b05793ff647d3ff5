/*
 * Declares no data of its own. Its list of serializable fields is computed once at type
 * initialization from the class found under its full name, and getSerializableFields returns it.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A remote destination of a device.
	/// </summary>
	[Serializable]
	public sealed class RemoteDestinationInfo : com.calranex.cti.protocol.ProtocolElement
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.RemoteDestinationInfo"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
