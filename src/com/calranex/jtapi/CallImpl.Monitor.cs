using com.calranex.cti.client;

namespace com.calranex.jtapi
{
	/// <summary>The call as a monitoring session (silent monitor or whisper) on another call.</summary>
	public partial class CallImpl
	{
		/// <summary>
		/// Makes this call a monitoring session of the initiator's address on the target terminal
		/// connection's call, in the monitor mode with the tone direction (TONEDIRECTION); returns
		/// the initiator's connection once the monitoring call is up. Disconnecting it ends the
		/// session. A request the CTI Manager refuses throws InvalidStateExceptionImpl with its code.
		/// </summary>
		public javax.telephony.Connection startMonitor(javax.telephony.Terminal initiatorTerminal, javax.telephony.Address initiatorAddress, javax.telephony.TerminalConnection target, int monitorMode, int toneDirection)
		{
			ICCNCall monitoringCall;
			try
			{
				monitoringCall = ((IntraProviderAddress)initiatorAddress).getLine().StartMonitor(((TerminalConnectionImpl)target).I().getCallID(), monitorMode, toneDirection);
			}
			catch (CCNException e)
			{
				throw new InvalidStateExceptionImpl(e.getMessage(), e.getHResult());
			}
			// The monitoring call's global call id and its connection come with its NewCall, on the
			// event thread: this call takes that id unless the NewCall made a call for it first.
			long end = java.lang.System.currentTimeMillis() + cqh.crq.getJTAPIProperties().getCtiRequestTimeout() * 1000L;
			javax.telephony.Connection connection = null;
			while (connection == null && java.lang.System.currentTimeMillis() < end)
			{
				if (monitoringCall.getGlobalCallID() != null)
				{
					connection = cqh.crq.Z().bind(this, monitoringCall.getGlobalCallID()).C(initiatorAddress);
				}
				if (connection == null)
				{
					java.lang.Thread.sleep(50);
				}
			}
			if (connection == null)
			{
				throw new InvalidStateExceptionImpl(new java.lang.StringBuffer().append("The monitoring call did not reach ").append(initiatorAddress.getName()).toString());
			}
			return connection;
		}
	}
}
