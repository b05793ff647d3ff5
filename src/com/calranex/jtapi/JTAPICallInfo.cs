/*
 * Gives the JTAPI layer a read-only view of one CTI call's details. The constructor stores the
 * ICCNCallInfo and the provider and fetches the call object once. After that, no field is
 * reassigned. getCall and getCCNCallInfo return stored objects, and every other accessor forwards
 * to the wrapped ICCNCallInfo each time it is called. The wrapper therefore adds no caching,
 * conversion or null handling of its own, and a null or changed value from the wrapped object
 * reaches the caller unchanged.
 */
using com.calranex.cti.client;
using java.net;
using IKVM.Attributes;

namespace com.calranex.jtapi
{
	/// <summary>
	/// Wraps an ICCNCallInfo together with its ProviderImpl. Its accessors expose party numbers,
	/// names, partitions, presentation flags, redirect details and addresses.
	/// </summary>
	public class JTAPICallInfo : object
	{
		private ProviderImpl provider;

		/// <summary>
		/// Fetched once from ccnCallInfo in the constructor. getCall returns this value and does
		/// not ask ccnCallInfo again.
		/// </summary>
		private ICCNCall call;

		/// <summary>
		/// The source for every forwarding accessor. It is never null after construction, because
		/// the constructor dereferences it.
		/// </summary>
		private ICCNCallInfo ccnCallInfo;

		[LineNumberTable(new byte[]
		{
			159,
			162,
			104,
			103,
			103,
			236,
			78
		})]
		public JTAPICallInfo(ICCNCallInfo ccnCallInfo, ProviderImpl provider)
		{
			this.ccnCallInfo = ccnCallInfo;
			// provider is stored without a check, and no method in this class dereferences it.
			this.provider = provider;
			// ccnCallInfo must be non-null, because getCall is called on it here. The result is
			// cast to ICCNCall, so a call object of another type throws in the constructor.
			call = (ICCNCall)ccnCallInfo.getCall();
		}

		/// <summary>
		/// This is the raw reason code. JTAPIDecoder.getCallCtlCauseFromReason maps it to a call
		/// control cause: for example 2 becomes 212, 9 becomes 207, and 4 gives -1.
		/// </summary>
		[LineNumberTable(131)]
		public virtual int getReason()
		{
			return ccnCallInfo.getReason();
		}

		/// <summary>
		/// The called party's number flag. getCalledPartyNamePi is the separate flag for its name.
		/// </summary>
		[LineNumberTable(203)]
		public virtual bool getCalledPartyPi()
		{
			return ccnCallInfo.getCalledPartyPi();
		}

		[LineNumberTable(195)]
		public virtual bool getCallingPartyPi()
		{
			return ccnCallInfo.getCallingPartyPi();
		}

		[LineNumberTable(85)]
		public virtual string getOriginalParty()
		{
			return ccnCallInfo.getOriginalParty();
		}

		[LineNumberTable(new byte[]
		{
			160,
			148,
			159,
			28,
			174
		})]
		public virtual string getCalledPartyPartition()
		{
			return ccnCallInfo.getCalledPartyPartition();
		}

		[LineNumberTable(293)]
		public virtual bool getCallPresentable()
		{
			return ccnCallInfo.getCallPresentable();
		}

		[LineNumberTable(new byte[]
		{
			48,
			159,
			28,
			142
		})]
		public virtual string getCallingParty()
		{
			// Returned as ccnCallInfo gives it. The modified, globalized and unicode forms have
			// their own accessors, and this one does not fall back to them.
			return ccnCallInfo.getCallingParty();
		}

		/// <summary>
		/// Hands out the wrapped object itself, so a caller can reach ICCNCallInfo members that
		/// have no forwarding accessor here.
		/// </summary>
		public virtual ICCNCallInfo getCCNCallInfo()
		{
			return ccnCallInfo;
		}

		[LineNumberTable(110)]
		public virtual string getCallingPartyName()
		{
			return ccnCallInfo.getCallingPartyName();
		}

		[LineNumberTable(231)]
		public virtual string getCurrentCallingPartyUnicodeDisplayName()
		{
			// Read in a separate call from getCurrentCallingPartyUnicodeDisplayNamelocale, which
			// returns the locale as an int. The wrapper does not fetch the two together.
			return ccnCallInfo.getCurrentCallingPartyUnicodeDisplayName();
		}

		[LineNumberTable(239)]
		public virtual int getCurrentCallingPartyUnicodeDisplayNamelocale()
		{
			return ccnCallInfo.getCurrentCallingPartyUnicodeDisplayNamelocale();
		}

		[LineNumberTable(199)]
		public virtual bool getCallingPartyNamePi()
		{
			return ccnCallInfo.getCallingPartyNamePi();
		}

		[LineNumberTable(127)]
		public virtual string getCalledPartyName()
		{
			return ccnCallInfo.getCalledPartyName();
		}

		[LineNumberTable(227)]
		public virtual string getCurrentCalledPartyUnicodeDisplayName()
		{
			return ccnCallInfo.getCurrentCalledPartyUnicodeDisplayName();
		}

		[LineNumberTable(235)]
		public virtual int getCurrentCalledPartyUnicodeDisplayNamelocale()
		{
			return ccnCallInfo.getCurrentCalledPartyUnicodeDisplayNamelocale();
		}

		[LineNumberTable(207)]
		public virtual bool getCalledPartyNamePi()
		{
			return ccnCallInfo.getCalledPartyNamePi();
		}

		[LineNumberTable(new byte[]
		{
			65,
			159,
			28,
			142
		})]
		public virtual string getCalledParty()
		{
			return ccnCallInfo.getCalledParty();
		}

		[LineNumberTable(277)]
		public virtual string getfwdDestinationPartyPartition()
		{
			return ccnCallInfo.getfwdDestinationPartyPartition();
		}

		[LineNumberTable(171)]
		public virtual string getModifiedCallingParty()
		{
			// Separate from getCallingParty and getGlobalizedCallingParty; this wrapper does not
			// choose between them.
			return ccnCallInfo.getModifiedCallingParty();
		}

		[LineNumberTable(179)]
		public virtual string getModifiedCalledParty()
		{
			return ccnCallInfo.getModifiedCalledParty();
		}

		[LineNumberTable(new byte[]
		{
			160,
			138,
			159,
			28,
			174
		})]
		public virtual string getCallingPartyPartition()
		{
			return ccnCallInfo.getCallingPartyPartition();
		}

		[LineNumberTable(289)]
		public virtual string getGlobalizedCallingParty()
		{
			return ccnCallInfo.getGlobalizedCallingParty();
		}

		[LineNumberTable(135)]
		public virtual int getOrigin()
		{
			return ccnCallInfo.getOrigin();
		}

		[LineNumberTable(281)]
		public virtual string getPrefixCode()
		{
			return ccnCallInfo.getPrefixCode();
		}

		[LineNumberTable(155)]
		public virtual string getCallingPartyDeviceName()
		{
			return ccnCallInfo.getCallingPartyDeviceName();
		}

		[LineNumberTable(211)]
		public virtual bool getOriginalCalledPartyPi()
		{
			return ccnCallInfo.getOriginalCalledPartyPi();
		}

		[LineNumberTable(215)]
		public virtual bool getOriginalCalledPartyNamePi()
		{
			return ccnCallInfo.getOriginalCalledPartyNamePi();
		}

		[LineNumberTable(248)]
		public virtual string getOriginalCalledPartyPartition()
		{
			return ccnCallInfo.getOriginalCalledPartyPartition();
		}

		[LineNumberTable(143)]
		public virtual string getLastRedirectedParty()
		{
			return ccnCallInfo.getLastRedirectedParty();
		}

		[LineNumberTable(219)]
		public virtual bool getLastRedirectingPartyPi()
		{
			return ccnCallInfo.getLastRedirectingPartyPi();
		}

		[LineNumberTable(223)]
		public virtual bool getLastRedirectingPartyNamePi()
		{
			return ccnCallInfo.getLastRedirectingPartyNamePi();
		}

		[LineNumberTable(271)]
		public virtual string getLastRedirectedPartyPartition()
		{
			return ccnCallInfo.getLastRedirectedPartyPartition();
		}

		[LineNumberTable(151)]
		public virtual string getLastRedirectedPartyName()
		{
			return ccnCallInfo.getLastRedirectedPartyName();
		}

		/// <summary>
		/// Returns the call cached by the constructor, so it does not follow any later change in
		/// what ccnCallInfo.getCall returns.
		/// </summary>
		public virtual ICCNCall getCall()
		{
			return call;
		}

		[LineNumberTable(81)]
		public virtual string getDeviceName()
		{
			return ccnCallInfo.getDeviceName();
		}

		[LineNumberTable(93)]
		public virtual string getOriginalPartyName()
		{
			return ccnCallInfo.getOriginalPartyName();
		}

		[LineNumberTable(139)]
		public virtual int getActiveTone()
		{
			return ccnCallInfo.getActiveTone();
		}

		[LineNumberTable(159)]
		public virtual bool isRemoteInUse()
		{
			return ccnCallInfo.isRemoteInUse();
		}

		[LineNumberTable(163)]
		public virtual bool isPrivacyOn()
		{
			return ccnCallInfo.isPrivacyOn();
		}

		[LineNumberTable(167)]
		public virtual int getCallSelectStatus()
		{
			return ccnCallInfo.getCallSelectStatus();
		}

		[LineNumberTable(187)]
		public virtual string getModifiedOriginalCalledParty()
		{
			return ccnCallInfo.getModifiedOriginalCalledParty();
		}

		[LineNumberTable(191)]
		public virtual string getModifiedLastRedirectedParty()
		{
			return ccnCallInfo.getModifiedLastRedirectedParty();
		}

		/// <summary>
		/// Returns the CCNPartyDnInfo that ccnCallInfo returns. This wrapper makes no copy of it.
		/// </summary>
		[LineNumberTable(243)]
		public virtual CCNPartyDnInfo getLrpDnInfo()
		{
			return ccnCallInfo.getLrpDnInfo();
		}

		[LineNumberTable(285)]
		public virtual InetAddress getCallingPartyIpAddr()
		{
			// The IPv6 address has its own accessor, getCallingPartyIpAddr_v6, and this method
			// does not fall back to it.
			return ccnCallInfo.getCallingPartyIpAddr();
		}

		[LineNumberTable(297)]
		public virtual int getFeaturePriority()
		{
			return ccnCallInfo.getFeaturePriority();
		}

		[LineNumberTable(301)]
		public virtual InetAddress getCallingPartyIpAddr_v6()
		{
			return ccnCallInfo.getCallingPartyIpAddr_v6();
		}

		public virtual CCNMultiMediaCapabilityInfo getCallingPartyMultiMediaCapabilityInfo()
		{
			return ccnCallInfo.getCallingPartyMultiMediaCapabilityInfo();
		}

		public virtual CCNMultiMediaCapabilityInfo getCalledPartyMultiMediaCapabilityInfo()
		{
			return ccnCallInfo.getCalledPartyMultiMediaCapabilityInfo();
		}

		public virtual int getCallingPartyMultiMediaBitMask()
		{
			// The bit mask form is fetched independently of
			// getCallingPartyMultiMediaCapabilityInfo; the wrapper does not derive one from the
			// other.
			return ccnCallInfo.getCallingPartyMultiMediaBitMask();
		}

		public virtual int getCalledPartyMultiMediaBitMask()
		{
			// The called-party counterpart of getCallingPartyMultiMediaBitMask, read fresh from
			// ccnCallInfo on each call.
			return ccnCallInfo.getCalledPartyMultiMediaBitMask();
		}
	}
}
