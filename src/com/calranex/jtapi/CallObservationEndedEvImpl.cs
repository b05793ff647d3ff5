namespace com.calranex.jtapi
{
	/// <summary>The observer no longer hears the events of the call.</summary>
	public sealed class CallObservationEndedEvImpl : CallEvImpl, javax.telephony.events.CallObservationEndedEv
	{
		internal CallObservationEndedEvImpl(javax.telephony.Call call, int cause, int metaCode, int reason) : base("CallObservationEndedEv", call, cause, metaCode, reason)
		{
		}

		public override int getID()
		{
			return javax.telephony.events.CallObservationEndedEv.__Fields.ID;
		}
	}
}
