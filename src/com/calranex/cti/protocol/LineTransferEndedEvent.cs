using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A transfer has ended; the legs that went idle in it.
	/// </summary>
	[Serializable]
	public sealed class LineTransferEndedEvent : com.calranex.cti.protocol.LineEvent
	{
		public int transactionID;

		public bool success;

		public int[] idleCallIDs;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineTransferEndedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
