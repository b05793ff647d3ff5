using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A line's leg of a call now belongs to another call (after a transfer or conference).
	/// </summary>
	[Serializable]
	public sealed class CallGlobalCallIDChangedEvent : com.calranex.cti.protocol.CallEvent
	{
		public com.calranex.cti.protocol.CallInfo info;

		public int globalCallManagerID;

		public int globalCallID;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallGlobalCallIDChangedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
