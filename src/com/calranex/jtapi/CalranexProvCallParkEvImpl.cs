/*
 * A provider-level event, not bound to any call, that tells observers a park number's state
 * changed. It carries the state code, the park number and the parked party. getID takes its ID
 * from the CalranexProvCallParkEv interface. toString extends the base text with the state as
 * rendered by CTITrace.parkState and both strings.
 */
using com.calranex.jtapi.extensions;

namespace com.calranex.jtapi
{
	/// <summary>
	/// A park status change of a park number, for the provider's observers.
	/// </summary>
	public sealed class CalranexProvCallParkEvImpl : EvImpl, CalranexProvCallParkEv
	{
		private readonly int parkState;
		private readonly string parkDN;
		private readonly string parkedParty;

		internal CalranexProvCallParkEvImpl(int parkState, string parkDN, string parkedParty) : base("CalranexProvCallParkEv")
		{
			this.parkState = parkState;
			this.parkDN = parkDN;
			this.parkedParty = parkedParty;
		}

		public override int getID()
		{
			return CalranexProvCallParkEv.__Fields.ID;
		}

		public int getParkState()
		{
			return parkState;
		}

		public string getParkDN()
		{
			return parkDN;
		}

		public string getParkedParty()
		{
			return parkedParty;
		}

		public override string toString()
		{
			return new java.lang.StringBuffer().append(base.toString()).append(" state=").append(com.calranex.cti.client.CTITrace.parkState(parkState)).append(" parkDN=").append(parkDN).append(" parkedParty=").append(parkedParty).toString();
		}
	}
}
