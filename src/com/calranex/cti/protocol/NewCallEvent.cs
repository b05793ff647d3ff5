using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A call comes to a line: its parties, state and global call id.
	/// </summary>
	[Serializable]
	public class NewCallEvent : com.calranex.cti.protocol.CallEvent
	{
		public com.calranex.cti.protocol.CallInfo info;

		public int state;

		public int globalCallManagerID;

		public int globalCallID;

		public int destinationType;

		public int farEndpointCallManagerID;

		public int farEndpointType;

		public int ctiCallType;

		public byte[] userData;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.NewCallEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
