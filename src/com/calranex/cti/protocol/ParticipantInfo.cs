/*
 * One party of a conference call: the number forms, name and flags, partition, state, endpoint
 * type, and the call manager and call IDs of that party's call.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A party of a conference call, as ConferenceStateChangedEvent carries it.
	/// </summary>
	[Serializable]
	public sealed class ParticipantInfo : com.calranex.cti.protocol.ProtocolElement
	{
		public string modifiedNumber;

		public string number;

		public string name;

		public bool numberPI;

		public bool namePI;

		public int endpointType;

		public string partition;

		/// <summary>
		/// State, endpointType and numberType are raw int codes, not decoded here. The strings stay
		/// null until set.
		/// </summary>
		public int state;

		public string unicodeName;

		public int locale;

		public string voiceMailBox;

		public int numberType;

		public int callManagerID;

		public int callID;

		public string huntMemberDn;

		public string huntMemberPartition;

		public string bridgeParticipantID;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ParticipantInfo"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
