using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A line's leg of a call has a new state, with its parties as they now are.
	/// </summary>
	[Serializable]
	public sealed class CallStateChangedEvent : com.calranex.cti.protocol.CallEvent
	{
		public com.calranex.cti.protocol.CallInfo info;

		public int state;

		public int cause;

		public string fwdDestination;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallStateChangedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
