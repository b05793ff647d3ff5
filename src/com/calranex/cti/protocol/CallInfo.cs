/*
 * Holds a call's party details as one line sees them: the calling, called, original called and
 * last redirecting parties, each as a number, a name, a partition and a pair of bool flags, plus
 * the call's origin, reason and routing. There is no logic. Every value is a public field, and
 * strings stay null and numbers zero until the sender or the deserializer fills them.
 * getSerializableFields hands the base class the field list it works from.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The parties of a call as a line sees it and how the call came about: what a line's call
	/// events carry for ICCNCallInfo.
	/// </summary>
	[Serializable]
	public sealed class CallInfo : com.calranex.cti.protocol.ProtocolElement
	{
		/// <summary>
		/// Origin and reason are raw ints, and their codes are not interpreted here.
		/// </summary>
		public int origin;

		public int reason;

		public int activeTone;

		public int featurePriority;

		public bool callPresentable;

		public bool callClearedByHuntList;

		public string callingParty;

		public string callingPartyName;

		public string callingPartyPartition;

		public string callingPartyDeviceName;

		public bool callingPartyPi;

		public bool callingPartyNamePi;

		/// <summary>
		/// The unicode name travels beside a separate int locale, and the two fields are set
		/// independently.
		/// </summary>
		public string unicodeCallingPartyName;

		public int unicodeCallingPartyLocale;

		public string modifiedCallingParty;

		public string unModifiedCallingParty;

		/// <summary>
		/// Modified, unmodified and globalized forms of the number sit side by side, so a consumer
		/// picks one. Nothing here keeps them consistent.
		/// </summary>
		public string globalizedCallingParty;

		public string callingPartyVoiceMailBox;

		public int callingPartyNumberType;

		public string cgpnHuntMemberDN;

		public string cgpnHuntMemberPartition;

		public int cgpnPatternUsage;

		/// <summary>
		/// The address is kept as text, with a separate field for the v6 form.
		/// </summary>
		public string callingPartyIpAddr;

		public string callingPartyIpAddr_v6;

		public int callingPartyMultiMediaBitMask;

		public int callingPartyVideoCapability;

		public int callingPartyTelepresenceInfo;

		public int callingPartyScreenCount;

		public string calledParty;

		public string calledPartyName;

		public string calledPartyPartition;

		public bool calledPartyPi;

		public bool calledPartyNamePi;

		public string unicodeCalledPartyName;

		public int unicodeCalledPartyLocale;

		public string modifiedCalledParty;

		public string unModifiedCalledParty;

		public string calledPartyVoiceMailBox;

		public int calledPartyNumberType;

		public string cdpnHuntMemberDN;

		public string cdpnHuntMemberPartition;

		public int cdpnPatternUsage;

		public int calledPartyMultiMediaBitMask;

		public int calledPartyVideoCapability;

		public int calledPartyTelepresenceInfo;

		public int calledPartyScreenCount;

		/// <summary>
		/// Unlike the calling, called and last redirected parties, the original party has no voice
		/// mailbox or number type field.
		/// </summary>
		public string originalParty;

		public string originalPartyName;

		public string originalCalledPartyPartition;

		public bool originalCalledPartyPi;

		public bool originalCalledPartyNamePi;

		public string modifiedOriginalCalledParty;

		public string lastRedirectedParty;

		public string lastRedirectedPartyName;

		public string lastRedirectedPartyPartition;

		public bool lastRedirectingPartyPi;

		public bool lastRedirectingPartyNamePi;

		public string modifiedLastRedirectedParty;

		public string lastRedirectedPartyVoiceMailBox;

		public int lastRedirectedPartyNumberType;

		public string fwdDestinationPartyPartition;

		public string prefixCode;

		public string routedDn;

		public string routedPartition;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallInfo"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
