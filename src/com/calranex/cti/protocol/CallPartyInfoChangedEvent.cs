/*
 * Call event raised when the parties of a call change. It carries a fresh CallInfo and two flags
 * that tell which side, calling or called, changed.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The parties of a call have changed.
	/// </summary>
	[Serializable]
	public sealed class CallPartyInfoChangedEvent : com.calranex.cti.protocol.CallEvent
	{
		public com.calranex.cti.protocol.CallInfo info;

		public bool callingPartyChanged;

		public bool calledPartyChanged;

		/// <summary>
		/// A raw endpoint type code for the far end, not decoded here.
		/// </summary>
		public int farEndpointType;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallPartyInfoChangedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
