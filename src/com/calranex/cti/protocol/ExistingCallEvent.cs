using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A call that was on a line when it opened.
	/// </summary>
	[Serializable]
	public sealed class ExistingCallEvent : com.calranex.cti.protocol.NewCallEvent
	{
		public int cause;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ExistingCallEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
