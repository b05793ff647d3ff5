/*
 * Read-only view of one call leg's party details and flags. In the CallInfo implementation most
 * getters return values fixed by the call event that produced the view, while the device name,
 * remote-in-use, privacy and call-select getters ask the call itself.
 */
namespace com.calranex.cti.client
{
	/// <summary>
	/// The parties of a call as a line sees it, how the call came about (origin, reason, redirects)
	/// and the call's own state flags.
	/// </summary>
	public interface ICCNCallInfo
	{
		ICCNCall getCall();

		string getDeviceName();

		bool isRemoteInUse();

		bool isPrivacyOn();

		int getCallSelectStatus();

		int getOrigin();

		int getReason();

		int getActiveTone();

		int getFeaturePriority();

		bool getCallPresentable();

		bool isCallClearedByHuntList();

		string getCallingParty();

		string getCallingPartyName();

		string getCallingPartyPartition();

		string getCallingPartyDeviceName();

		bool getCallingPartyPi();

		bool getCallingPartyNamePi();

		string getCurrentCallingPartyUnicodeDisplayName();

		int getCurrentCallingPartyUnicodeDisplayNamelocale();

		string getModifiedCallingParty();

		string getUnModifiedCallingParty();

		string getGlobalizedCallingParty();

		CCNPartyDnInfo getCallingPartyDnInfo();

		string getCgpnHuntMemberDN();

		string getCgpnHuntMemberPartition();

		int getCgpnPatternUsage();

		/// <summary>
		/// CallInfo returns null when the event carried no address, and otherwise resolves the
		/// address text, which can fail for a name that cannot be resolved.
		/// </summary>
		java.net.InetAddress getCallingPartyIpAddr();

		java.net.InetAddress getCallingPartyIpAddr_v6();

		/// <summary>
		/// CallInfo returns null here whenever the calling party's bit mask is zero, whatever the
		/// other capability values are.
		/// </summary>
		CCNMultiMediaCapabilityInfo getCallingPartyMultiMediaCapabilityInfo();

		int getCallingPartyMultiMediaBitMask();

		string getCalledParty();

		string getCalledPartyName();

		string getCalledPartyPartition();

		bool getCalledPartyPi();

		bool getCalledPartyNamePi();

		string getCurrentCalledPartyUnicodeDisplayName();

		int getCurrentCalledPartyUnicodeDisplayNamelocale();

		string getModifiedCalledParty();

		string getUnModifiedCalledParty();

		CCNPartyDnInfo getCalledPartyDnInfo();

		string getCdpnHuntMemberDN();

		string getCdpnHuntMemberPartition();

		int getCdpnPatternUsage();

		CCNMultiMediaCapabilityInfo getCalledPartyMultiMediaCapabilityInfo();

		int getCalledPartyMultiMediaBitMask();

		string getOriginalParty();

		string getOriginalPartyName();

		string getOriginalCalledPartyPartition();

		bool getOriginalCalledPartyPi();

		bool getOriginalCalledPartyNamePi();

		string getModifiedOriginalCalledParty();

		string getLastRedirectedParty();

		string getLastRedirectedPartyName();

		string getLastRedirectedPartyPartition();

		bool getLastRedirectingPartyPi();

		bool getLastRedirectingPartyNamePi();

		string getModifiedLastRedirectedParty();

		/// <summary>
		/// CallInfo returns null when there is no last redirected party, unlike the calling and
		/// called DN info, which is always built.
		/// </summary>
		CCNPartyDnInfo getLrpDnInfo();

		string getfwdDestinationPartyPartition();

		string getPrefixCode();

		string getRoutedDn();

		string getRoutedPartiton();
	}
}
