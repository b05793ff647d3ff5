namespace com.calranex.jtapi
{
	/// <summary>
	/// Sent to a provider's observers when the provider comes into service.
	/// </summary>
	public sealed class ProvInServiceEvImpl : EvImpl, javax.telephony.events.ProvInServiceEv
	{
		internal ProvInServiceEvImpl() : base("ProvInServiceEv")
		{
		}

		public override int getID()
		{
			return javax.telephony.events.ProvInServiceEv.__Fields.ID;
		}
	}
}
