/*
 * Mutable record of public fields with no constructor logic; Line fills one per protocol
 * participant and leaves callId null when the participant's call number is zero.
 */
namespace com.calranex.cti.client
{
	/// <summary>A party of a conference call.</summary>
	public class CCNParticipantInfo : java.lang.Object
	{
		public string modifiedNumber;

		public string number;

		public string name;

		public bool numberPI;

		public bool namePI;

		public int endpointType;

		public string partition;

		public int state;

		public string unicodeName;

		public int locale;

		public CCNPartyDnInfo partyDnInfo;

		public CCNCallID callId;

		public string huntMemberDn;

		public string huntMemberPartition;

		public string bridgeParticipantID;
	}
}
