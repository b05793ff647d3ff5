/*
 * Holds, unchanging, what is reported about one call party. Identity rests on only three values:
 * equals compares address, name and bridge participant ID, and hashCode mixes address and name.
 * The second class, CalranexUrlInfoImpl, only keeps the host, user, port, transport type and URL
 * type it is built with.
 */
using javax.telephony;

namespace com.calranex.jtapi
{
	/// <summary>A party of a call as the CTI Manager names it: address, names, presentation, voice mail box, SIP URL.</summary>
	public sealed class CalranexPartyInfoImpl : java.lang.Object, extensions.CalranexPartyInfo
	{
		private readonly CalranexUrlInfoImpl urlInfo;

		private readonly Address address;

		private readonly string name;

		private readonly string unicodeName;

		private readonly int locale;

		private readonly bool numberPI;

		private readonly bool namePI;

		private readonly string voiceMailBox;

		private readonly int numberType;

		private readonly string bridgeParticipantID;

		/// <summary>
		/// Chains to the full constructor with bridgeParticipantID set to null. equals treats that
		/// null the same as an empty participant ID.
		/// </summary>
		internal CalranexPartyInfoImpl(CalranexUrlInfoImpl urlInfo, Address address, string name, string unicodeName, int locale, bool numberPI, bool namePI, string voiceMailBox, int numberType) : this(urlInfo, address, name, unicodeName, locale, numberPI, namePI, voiceMailBox, numberType, null)
		{
		}

		internal CalranexPartyInfoImpl(CalranexUrlInfoImpl urlInfo, Address address, string name, string unicodeName, int locale, bool numberPI, bool namePI, string voiceMailBox, int numberType, string bridgeParticipantID)
		{
			this.urlInfo = urlInfo;
			this.address = address;
			this.name = name;
			this.unicodeName = unicodeName;
			this.locale = locale;
			this.numberPI = numberPI;
			this.namePI = namePI;
			this.voiceMailBox = voiceMailBox;
			this.numberType = numberType;
			this.bridgeParticipantID = bridgeParticipantID;
		}

		public Address getAddress()
		{
			return address;
		}

		/// <summary>Two party infos are equal when they name the same address, name and conference bridge participant.</summary>
		public override bool equals(object obj)
		{
			CalranexPartyInfoImpl other = obj as CalranexPartyInfoImpl;
			// Both sides turn a null name or participant ID into an empty string before the Java
			// string compare, so null and empty match each other. Addresses go through
			// object.Equals, so two null addresses also match.
			return other != null && object.Equals(address, other.address) && java.lang.String.instancehelper_equals(name == null ? "" : name, other.name == null ? "" : other.name) && java.lang.String.instancehelper_equals(bridgeParticipantID == null ? "" : bridgeParticipantID, other.bridgeParticipantID == null ? "" : other.bridgeParticipantID);
		}

		public override int hashCode()
		{
			// bridgeParticipantID is left out of the hash. Parties that differ only in participant
			// ID therefore share a hash, while equals still tells them apart.
			return (address == null ? 0 : address.GetHashCode()) ^ (name == null ? 0 : name.GetHashCode());
		}
	}

	/// <summary>The SIP URL of a party.</summary>
	public sealed class CalranexUrlInfoImpl : java.lang.Object
	{
		private readonly string host;

		private readonly string user;

		private readonly int port;

		private readonly int transportType;

		private readonly int urlType;

		internal CalranexUrlInfoImpl(string host, string user, int port, int transportType, int urlType)
		{
			// Stores the five values as given.
			this.host = host;
			this.user = user;
			this.port = port;
			this.transportType = transportType;
			this.urlType = urlType;
		}
	}
}
