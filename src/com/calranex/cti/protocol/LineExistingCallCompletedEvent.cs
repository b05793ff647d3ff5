using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Every call already on a line when it opened has been reported.
	/// </summary>
	[Serializable]
	public sealed class LineExistingCallCompletedEvent : com.calranex.cti.protocol.LineEvent
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineExistingCallCompletedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
