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

		private ICCNCall call;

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
			this.provider = provider;
			// ccnCallInfo must be non-null, because getCall is called on it here. The result is
			// cast to ICCNCall, so a call object of another type throws in the constructor.
			call = (ICCNCall)ccnCallInfo.getCall();
		}

		[LineNumberTable(131)]
		public virtual int getReason()
		{
			// Numeric accessors such as this one, getOrigin, getActiveTone and getFeaturePriority
			// return 0 in every case.
			return 0;
		}

		[LineNumberTable(203)]
		public virtual bool getCalledPartyPi()
		{
			// Accessors ending in Pi return true in every case, as do getCallPresentable,
			// isRemoteInUse and isPrivacyOn.
			return true;
		}

		[LineNumberTable(195)]
		public virtual bool getCallingPartyPi()
		{
			return true;
		}

		[LineNumberTable(85)]
		public virtual string getOriginalParty()
		{
			// String accessors return null in every case, so callers comparing or formatting party
			// data must check for null first.
			return null;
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
			return null;
		}

		[LineNumberTable(293)]
		public virtual bool getCallPresentable()
		{
			return true;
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
			return null;
		}

		/// <summary>
		/// Returns null, so code that needs the wrapped info cannot get it through this accessor.
		/// </summary>
		public virtual ICCNCallInfo getCCNCallInfo()
		{
			return null;
		}

		[LineNumberTable(110)]
		public virtual string getCallingPartyName()
		{
			return null;
		}

		[LineNumberTable(231)]
		public virtual string getCurrentCallingPartyUnicodeDisplayName()
		{
			return null;
		}

		[LineNumberTable(239)]
		public virtual int getCurrentCallingPartyUnicodeDisplayNamelocale()
		{
			return 0;
		}

		[LineNumberTable(199)]
		public virtual bool getCallingPartyNamePi()
		{
			return true;
		}

		[LineNumberTable(127)]
		public virtual string getCalledPartyName()
		{
			return null;
		}

		[LineNumberTable(227)]
		public virtual string getCurrentCalledPartyUnicodeDisplayName()
		{
			return null;
		}

		[LineNumberTable(235)]
		public virtual int getCurrentCalledPartyUnicodeDisplayNamelocale()
		{
			return 0;
		}

		[LineNumberTable(207)]
		public virtual bool getCalledPartyNamePi()
		{
			return true;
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
			return null;
		}

		[LineNumberTable(277)]
		public virtual string getfwdDestinationPartyPartition()
		{
			return null;
		}

		[LineNumberTable(171)]
		public virtual string getModifiedCallingParty()
		{
			return null;
		}

		[LineNumberTable(179)]
		public virtual string getModifiedCalledParty()
		{
			return null;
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
			return null;
		}

		[LineNumberTable(289)]
		public virtual string getGlobalizedCallingParty()
		{
			return null;
		}

		[LineNumberTable(135)]
		public virtual int getOrigin()
		{
			return 0;
		}

		[LineNumberTable(281)]
		public virtual string getPrefixCode()
		{
			return null;
		}

		[LineNumberTable(155)]
		public virtual string getCallingPartyDeviceName()
		{
			return null;
		}

		[LineNumberTable(211)]
		public virtual bool getOriginalCalledPartyPi()
		{
			return true;
		}

		[LineNumberTable(215)]
		public virtual bool getOriginalCalledPartyNamePi()
		{
			return true;
		}

		[LineNumberTable(248)]
		public virtual string getOriginalCalledPartyPartition()
		{
			return null;
		}

		[LineNumberTable(143)]
		public virtual string getLastRedirectedParty()
		{
			return null;
		}

		[LineNumberTable(219)]
		public virtual bool getLastRedirectingPartyPi()
		{
			return true;
		}

		[LineNumberTable(223)]
		public virtual bool getLastRedirectingPartyNamePi()
		{
			return true;
		}

		[LineNumberTable(271)]
		public virtual string getLastRedirectedPartyPartition()
		{
			return null;
		}

		[LineNumberTable(151)]
		public virtual string getLastRedirectedPartyName()
		{
			return null;
		}

		/// <summary>
		/// Returns null in every case; use the result only after a null check.
		/// </summary>
		public virtual ICCNCall getCall()
		{
			return null;
		}

		[LineNumberTable(81)]
		public virtual string getDeviceName()
		{
			return null;
		}

		[LineNumberTable(93)]
		public virtual string getOriginalPartyName()
		{
			return null;
		}

		[LineNumberTable(139)]
		public virtual int getActiveTone()
		{
			return 0;
		}

		[LineNumberTable(159)]
		public virtual bool isRemoteInUse()
		{
			return true;
		}

		[LineNumberTable(163)]
		public virtual bool isPrivacyOn()
		{
			return true;
		}

		[LineNumberTable(167)]
		public virtual int getCallSelectStatus()
		{
			return 0;
		}

		[LineNumberTable(187)]
		public virtual string getModifiedOriginalCalledParty()
		{
			return null;
		}

		[LineNumberTable(191)]
		public virtual string getModifiedLastRedirectedParty()
		{
			return null;
		}

		/// <summary>
		/// Returns null in every case, as do the two InetAddress accessors below.
		/// </summary>
		[LineNumberTable(243)]
		public virtual CCNPartyDnInfo getLrpDnInfo()
		{
			return null;
		}

		[LineNumberTable(285)]
		public virtual InetAddress getCallingPartyIpAddr()
		{
			// The IPv4 and IPv6 forms are separate accessors that both return
			// java.net.InetAddress.
			return null;
		}

		[LineNumberTable(297)]
		public virtual int getFeaturePriority()
		{
			return 0;
		}

		[LineNumberTable(301)]
		public virtual InetAddress getCallingPartyIpAddr_v6()
		{
			return null;
		}
	}
}
