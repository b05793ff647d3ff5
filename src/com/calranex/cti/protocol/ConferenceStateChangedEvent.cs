using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A party joined (modifyStatus 1) or left (2) the call of a line's leg, for a reason
	/// (conference, transfer, park).
	/// </summary>
	[Serializable]
	public sealed class ConferenceStateChangedEvent : com.calranex.cti.protocol.CallEvent
	{
		public int conferenceStateChangedID;

		public int globalCallManagerID;

		public int globalCallID;

		public int modifyStatus;

		public com.calranex.cti.protocol.ParticipantInfo changedParty;

		public com.calranex.cti.protocol.ParticipantInfo[] otherParties;

		public com.calranex.cti.protocol.ParticipantInfo controller;

		public int reason;

		public int[] idleCallIDs;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ConferenceStateChangedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
