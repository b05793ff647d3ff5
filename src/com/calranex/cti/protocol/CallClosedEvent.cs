using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A line's leg of a call has ended; the line forgets it.
	/// </summary>
	[Serializable]
	public sealed class CallClosedEvent : com.calranex.cti.protocol.CallEvent
	{
		public int reason;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallClosedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
