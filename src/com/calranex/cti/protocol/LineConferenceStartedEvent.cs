using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A conference of a line's calls has started: the controller, the surviving call and the other
	/// calls with their types.
	/// </summary>
	[Serializable]
	public sealed class LineConferenceStartedEvent : com.calranex.cti.protocol.LineEvent
	{
		public int transactionID;

		public string controllerNumber;

		public string controllerName;

		public string controllerPartition;

		public string controllerDeviceName;

		public int survivingCallID;

		public int[] otherCallIDs;

		public int survivingCallType;

		public int[] otherCallTypes;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineConferenceStartedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
