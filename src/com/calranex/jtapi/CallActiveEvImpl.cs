namespace com.calranex.jtapi
{
	/// <summary>The call has become active: its first connection was created.</summary>
	public sealed class CallActiveEvImpl : CallEvImpl, javax.telephony.events.CallActiveEv
	{
		internal CallActiveEvImpl(javax.telephony.Call call, int cause, int metaCode, int reason) : base("CallActiveEv", call, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.CallActiveEv.__Fields.ID;
		}
	}
}
