using com.calranex.cti.client;

namespace com.calranex.jtapi
{
	/// <summary>
	/// The CTI call states the engine handles, each as the event that names it in traces.
	/// </summary>
	internal sealed class EventList : java.lang.Object, javax.telephony.Event
	{
		private static readonly int[] STATES = { 0, CALLSTATE.IDLE, CALLSTATE.OFFERING, CALLSTATE.ACCEPTED, CALLSTATE.DIALTONE, CALLSTATE.DIALING, CALLSTATE.RINGBACK, CALLSTATE.CONNECTED, CALLSTATE.PROCEEDING, CALLSTATE.ONHOLD, CALLSTATE.DISCONNECTED, CALLSTATE.UNKNOWN, CALLSTATE.CONNECTED_INACTIVE, CALLSTATE.PROGRESSING, CALLSTATE.WHISPER };

		private readonly int state;

		private EventList(int state)
		{
			this.state = state;
		}

		/// <summary>The event of the CTI call state, or null for a state the engine does not handle.</summary>
		internal static javax.telephony.Event I(int ctiState)
		{
			for (int i = 0; i < STATES.Length; i++)
			{
				if (STATES[i] == ctiState)
				{
					return new EventList(ctiState);
				}
			}
			return null;
		}

		public override string toString()
		{
			return CTITrace.callState(state);
		}
	}

	/// <summary>Checks the engine's expectations; a failed one is traced as an error.</summary>
	internal sealed class Assert : java.lang.Object
	{
		internal static void Z(object callId, bool condition, string message, ProviderImpl provider)
		{
			if (!condition)
			{
				provider.errorTrace(new java.lang.StringBuffer().append("{").append(callId).append("} Assertion failed: ").append(message).toString());
			}
		}
	}
}
