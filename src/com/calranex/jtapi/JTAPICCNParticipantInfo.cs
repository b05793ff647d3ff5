/*
 * Holds one party's part in a call as the CTI client reports it: modified and plain numbers, name,
 * presentation flags, endpoint type, state, partition, hunt member and bridge details. The
 * constructor copies each argument into its field with no checks, so null strings and references
 * are kept as given. Two objects are equal when number, partition, call id and bridge participant
 * id all match. The hash uses only number and call id, a subset of those four, so equal objects
 * always hash alike. The unicode display name and locale are internal fields, read through
 * read-only properties.
 */
using com.calranex.cti.client;
using java;
using IKVM.Attributes;

namespace com.calranex.jtapi
{
	public sealed class JTAPICCNParticipantInfo : java.lang.Object
	{
		public string modifiedNumber;

		public string number;

		public string name;

		public bool namePI;

		public int endpointType;

		public int state;

		public string partition;

		internal string unicodeUnModifiedNumberDisplayName;

		internal int locale;

		public CCNPartyDnInfo partyDnInfo;

		public CCNCallID callId;

		public string huntMemberDn;

		public string huntMemberPartition;

		public string bridgeParticipantID;

		public bool numberPI;

		[LineNumberTable(new byte[]
		{
			159,
			133,
			70,
			104,
			103,
			103,
			103,
			103,
			103,
			104,
			104,
			104,
			104,
			104,
			104,
			104,
			104,
			104,
			104
		})]
		public JTAPICCNParticipantInfo(string modifiedNumber, string number, string name, bool numberPI, bool namePI, int endpointType, int state, string partition, string unicodeUnModifiedNumberDisplayName, int locale, CCNPartyDnInfo partyDnInfo, CCNCallID callId, string huntMemeberDN, string huntMemPartition, string bridgeParticipantID)
		{
			this.modifiedNumber = modifiedNumber;
			this.number = number;
			this.name = name;
			this.namePI = namePI;
			this.endpointType = endpointType;
			this.state = state;
			this.partition = partition;
			this.unicodeUnModifiedNumberDisplayName = unicodeUnModifiedNumberDisplayName;
			this.locale = locale;
			this.partyDnInfo = partyDnInfo;
			this.callId = callId;
			this.huntMemberDn = huntMemeberDN;
			this.huntMemberPartition = huntMemPartition;
			this.bridgeParticipantID = bridgeParticipantID;
			// The assignments write distinct fields, so their order has no effect; numberPI comes
			// fourth among the parameters but is set last.
			this.numberPI = numberPI;
		}

		[LineNumberTable(new byte[]
		{
			5,
			113,
			135,
			223,
			34,
			102,
			127,
			9,
			102,
			159,
			9,
			159,
			10,
			109,
			127,
			10,
			159,
			13,
			100,
			255,
			16,
			70
		})]
		public override bool equals(object rhs)
		{
			// The same party of the same call: number, partition, call id and bridge participant.
			JTAPICCNParticipantInfo other = rhs as JTAPICCNParticipantInfo;
			// The as cast yields null for a null argument or any other type, so equals returns
			// false then; object.Equals counts two null fields as matching.
			return other != null && object.Equals(number, other.number) && object.Equals(partition, other.partition) && object.Equals(callId, other.callId) && object.Equals(bridgeParticipantID, other.bridgeParticipantID);
		}

		[LineNumberTable(84)]
		public override int hashCode()
		{
			// A null number or call id adds 0. For example, two parties with the same number and
			// call id but different partitions get the same hash yet are unequal.
			return (number == null ? 0 : number.GetHashCode()) ^ (callId == null ? 0 : callId.hashCode());
		}

		// CallManager reads the unicode display name and its locale through these.
		internal string unicodeDisplayName
		{
			get { return unicodeUnModifiedNumberDisplayName; }
		}

		internal int displayNameLocale
		{
			get { return locale; }
		}
	}
}
