/*
 * Adapts one protocol CallInfo record and its Call to ICCNCallInfo. The party, origin and redirect
 * getters read the record's fields straight through. The DN-info and multimedia getters build new
 * objects from several fields on each call, and the address getters resolve text on demand. Four
 * getters ask the Call instead, so one object mixes a fixed snapshot with live call state.
 */
namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// The parties of a call as its line's last call event gave them (ICCNCallInfo over the
	/// event's CallInfo), and the call's own state flags.
	/// </summary>
	public class CallInfo : java.lang.Object, ICCNCallInfo
	{
		/// <summary>
		/// Owning leg, asked for the values the record does not hold.
		/// </summary>
		private readonly Call call;

		/// <summary>
		/// Record from the call event; this class only reads it.
		/// </summary>
		private readonly com.calranex.cti.protocol.CallInfo info;

		internal CallInfo(Call call, com.calranex.cti.protocol.CallInfo info)
		{
			this.call = call;
			this.info = info;
		}

		/// <summary>
		/// Null text gives null. Otherwise InetAddress.getByName parses or resolves the text on
		/// every getter call, and it can throw for a name it cannot resolve.
		/// </summary>
		private static java.net.InetAddress address(string host)
		{
			return host == null ? null : java.net.InetAddress.getByName(host);
		}

		public virtual ICCNCall getCall()
		{
			return call;
		}

		/// <summary>
		/// Read from the Call at the time of asking, so this getter and the next three can differ
		/// from the moment the record was made.
		/// </summary>
		public virtual string getDeviceName()
		{
			return call.getDeviceName();
		}

		public virtual bool isRemoteInUse()
		{
			return call.isRemoteInUse();
		}

		public virtual bool isPrivacyOn()
		{
			return call.isPrivacyOn();
		}

		public virtual int getCallSelectStatus()
		{
			return call.getCallSelectStatus();
		}

		/// <summary>
		/// Origin, reason, tone and priority below are raw numbers from the record, returned
		/// without mapping.
		/// </summary>
		public virtual int getOrigin()
		{
			return info.origin;
		}

		public virtual int getReason()
		{
			return info.reason;
		}

		public virtual int getActiveTone()
		{
			return info.activeTone;
		}

		public virtual int getFeaturePriority()
		{
			return info.featurePriority;
		}

		public virtual bool getCallPresentable()
		{
			return info.callPresentable;
		}

		public virtual bool isCallClearedByHuntList()
		{
			return info.callClearedByHuntList;
		}

		public virtual string getCallingParty()
		{
			return info.callingParty;
		}

		public virtual string getCallingPartyName()
		{
			return info.callingPartyName;
		}

		public virtual string getCallingPartyPartition()
		{
			return info.callingPartyPartition;
		}

		public virtual string getCallingPartyDeviceName()
		{
			return info.callingPartyDeviceName;
		}

		public virtual bool getCallingPartyPi()
		{
			return info.callingPartyPi;
		}

		public virtual bool getCallingPartyNamePi()
		{
			return info.callingPartyNamePi;
		}

		/// <summary>
		/// The Unicode display name and its locale come from separate record fields; the locale is
		/// passed through as a number.
		/// </summary>
		public virtual string getCurrentCallingPartyUnicodeDisplayName()
		{
			return info.unicodeCallingPartyName;
		}

		public virtual int getCurrentCallingPartyUnicodeDisplayNamelocale()
		{
			return info.unicodeCallingPartyLocale;
		}

		/// <summary>
		/// The modified, unmodified and globalized numbers are three separate record fields; this
		/// class derives none of them from another.
		/// </summary>
		public virtual string getModifiedCallingParty()
		{
			return info.modifiedCallingParty;
		}

		public virtual string getUnModifiedCallingParty()
		{
			return info.unModifiedCallingParty;
		}

		public virtual string getGlobalizedCallingParty()
		{
			return info.globalizedCallingParty;
		}

		/// <summary>
		/// A new CCNPartyDnInfo on each call, built from the calling partition, voice mailbox and
		/// number type, with no fourth value; it is built even when those fields are null.
		/// </summary>
		public virtual CCNPartyDnInfo getCallingPartyDnInfo()
		{
			return new CCNPartyDnInfo(info.callingPartyPartition, info.callingPartyVoiceMailBox, info.callingPartyNumberType, null);
		}

		public virtual string getCgpnHuntMemberDN()
		{
			return info.cgpnHuntMemberDN;
		}

		public virtual string getCgpnHuntMemberPartition()
		{
			return info.cgpnHuntMemberPartition;
		}

		public virtual int getCgpnPatternUsage()
		{
			return info.cgpnPatternUsage;
		}

		/// <summary>
		/// The IPv4 and IPv6 texts are held separately, and each getter resolves only its own.
		/// </summary>
		public virtual java.net.InetAddress getCallingPartyIpAddr()
		{
			return address(info.callingPartyIpAddr);
		}

		public virtual java.net.InetAddress getCallingPartyIpAddr_v6()
		{
			return address(info.callingPartyIpAddr_v6);
		}

		/// <summary>
		/// The bit mask decides. With mask 0 the result is null even if the video capability field
		/// is set; with any nonzero mask, such as 4, a new holder of the three fields is returned.
		/// </summary>
		public virtual CCNMultiMediaCapabilityInfo getCallingPartyMultiMediaCapabilityInfo()
		{
			return info.callingPartyMultiMediaBitMask == 0 ? null : new CCNMultiMediaCapabilityInfo(info.callingPartyVideoCapability, info.callingPartyTelepresenceInfo, info.callingPartyScreenCount);
		}

		public virtual int getCallingPartyMultiMediaBitMask()
		{
			return info.callingPartyMultiMediaBitMask;
		}

		public virtual string getCalledParty()
		{
			return info.calledParty;
		}

		public virtual string getCalledPartyName()
		{
			return info.calledPartyName;
		}

		public virtual string getCalledPartyPartition()
		{
			return info.calledPartyPartition;
		}

		public virtual bool getCalledPartyPi()
		{
			return info.calledPartyPi;
		}

		public virtual bool getCalledPartyNamePi()
		{
			return info.calledPartyNamePi;
		}

		public virtual string getCurrentCalledPartyUnicodeDisplayName()
		{
			return info.unicodeCalledPartyName;
		}

		public virtual int getCurrentCalledPartyUnicodeDisplayNamelocale()
		{
			return info.unicodeCalledPartyLocale;
		}

		public virtual string getModifiedCalledParty()
		{
			return info.modifiedCalledParty;
		}

		public virtual string getUnModifiedCalledParty()
		{
			return info.unModifiedCalledParty;
		}

		/// <summary>
		/// Same construction as on the calling side, from the called party's fields.
		/// </summary>
		public virtual CCNPartyDnInfo getCalledPartyDnInfo()
		{
			return new CCNPartyDnInfo(info.calledPartyPartition, info.calledPartyVoiceMailBox, info.calledPartyNumberType, null);
		}

		public virtual string getCdpnHuntMemberDN()
		{
			return info.cdpnHuntMemberDN;
		}

		public virtual string getCdpnHuntMemberPartition()
		{
			return info.cdpnHuntMemberPartition;
		}

		public virtual int getCdpnPatternUsage()
		{
			return info.cdpnPatternUsage;
		}

		/// <summary>
		/// Same rule as on the calling side, keyed on the called party's bit mask.
		/// </summary>
		public virtual CCNMultiMediaCapabilityInfo getCalledPartyMultiMediaCapabilityInfo()
		{
			return info.calledPartyMultiMediaBitMask == 0 ? null : new CCNMultiMediaCapabilityInfo(info.calledPartyVideoCapability, info.calledPartyTelepresenceInfo, info.calledPartyScreenCount);
		}

		public virtual int getCalledPartyMultiMediaBitMask()
		{
			return info.calledPartyMultiMediaBitMask;
		}

		public virtual string getOriginalParty()
		{
			return info.originalParty;
		}

		public virtual string getOriginalPartyName()
		{
			return info.originalPartyName;
		}

		public virtual string getOriginalCalledPartyPartition()
		{
			return info.originalCalledPartyPartition;
		}

		public virtual bool getOriginalCalledPartyPi()
		{
			return info.originalCalledPartyPi;
		}

		public virtual bool getOriginalCalledPartyNamePi()
		{
			return info.originalCalledPartyNamePi;
		}

		public virtual string getModifiedOriginalCalledParty()
		{
			return info.modifiedOriginalCalledParty;
		}

		public virtual string getLastRedirectedParty()
		{
			return info.lastRedirectedParty;
		}

		public virtual string getLastRedirectedPartyName()
		{
			return info.lastRedirectedPartyName;
		}

		public virtual string getLastRedirectedPartyPartition()
		{
			return info.lastRedirectedPartyPartition;
		}

		public virtual bool getLastRedirectingPartyPi()
		{
			return info.lastRedirectingPartyPi;
		}

		public virtual bool getLastRedirectingPartyNamePi()
		{
			return info.lastRedirectingPartyNamePi;
		}

		public virtual string getModifiedLastRedirectedParty()
		{
			return info.modifiedLastRedirectedParty;
		}

		/// <summary>
		/// Null when the record names no last redirected party, even if its partition or mailbox
		/// are set; otherwise built like the other DN infos.
		/// </summary>
		public virtual CCNPartyDnInfo getLrpDnInfo()
		{
			return info.lastRedirectedParty == null ? null : new CCNPartyDnInfo(info.lastRedirectedPartyPartition, info.lastRedirectedPartyVoiceMailBox, info.lastRedirectedPartyNumberType, null);
		}

		public virtual string getfwdDestinationPartyPartition()
		{
			return info.fwdDestinationPartyPartition;
		}

		public virtual string getPrefixCode()
		{
			return info.prefixCode;
		}

		public virtual string getRoutedDn()
		{
			return info.routedDn;
		}

		public virtual string getRoutedPartiton()
		{
			return info.routedPartition;
		}

		/// <summary>
		/// The text comes from CTITrace.decodeCallInfo, which is given this whole view.
		/// </summary>
		public override string toString()
		{
			return CTITrace.decodeCallInfo(this);
		}
	}
}
