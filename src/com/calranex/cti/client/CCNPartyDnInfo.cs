namespace com.calranex.cti.client
{
	/// <summary>
	/// More of a party's directory number: its partition, voice mailbox, number type and, for a SIP
	/// party, its SIP URL as dialled (null for other parties).
	/// </summary>
	public class CCNPartyDnInfo : java.lang.Object
	{
		public CCNSipUrl unModifiedsipUrl;

		private readonly string partition;

		private readonly string voiceMailBox;

		private readonly int numberType;

		public CCNPartyDnInfo(string partition, string voiceMailBox, int numberType, CCNSipUrl unModifiedsipUrl)
		{
			this.partition = partition;
			this.voiceMailBox = voiceMailBox;
			this.numberType = numberType;
			this.unModifiedsipUrl = unModifiedsipUrl;
		}

		public virtual string getPartition()
		{
			return partition;
		}

		public virtual string getVoiceMailBox()
		{
			return voiceMailBox;
		}

		public virtual int getNumberType()
		{
			return numberType;
		}
	}
}
