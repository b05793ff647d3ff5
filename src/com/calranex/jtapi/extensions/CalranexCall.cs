namespace com.calranex.jtapi.extensions
{
	/// <summary>A call of the CTI Manager.</summary>
	public interface CalranexCall : javax.telephony.Call
	{
		/// <summary>
		/// Starts a silent monitor or whisper session of the target terminal connection from the
		/// initiator's address; returns the initiator's connection in this call.
		/// </summary>
		javax.telephony.Connection startMonitor(javax.telephony.Terminal initiatorTerminal, javax.telephony.Address initiatorAddress, javax.telephony.TerminalConnection target, int monitorMode, int toneDirection);
	}
}
