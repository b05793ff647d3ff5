using com.calranex.cti.client;

namespace com.calranex.jtapi
{
	/// <summary>
	/// Tracks one conference transaction: while it runs, its calls' managers queue their events as
	/// merging (meta 133, cause 207). It ends when every line expected to report the end has
	/// reported it, or went idle without ever reporting the start.
	/// </summary>
	public sealed class ConferenceManager : java.lang.Object
	{
		internal ProviderImpl provider;
		internal TransferFactory transferFactory;
		internal int transactionID;
		internal bool conferenceStarted;
		internal bool conferenceFailed;
		internal CallImpl survivingCall;
		internal com.calranex.cti.util.VectorLight calls = new com.calranex.cti.util.VectorLight();
		/// <summary>Lines of the calls' observed connections; each must report the end or go idle.</summary>
		internal com.calranex.cti.util.VectorLight expectedEndLines = new com.calranex.cti.util.VectorLight();
		/// <summary>Lines that reported the start; only their end notification removes them.</summary>
		internal com.calranex.cti.util.VectorLight actualEndLines = new com.calranex.cti.util.VectorLight();

		internal ConferenceManager(ProviderImpl provider, int transactionID, TransferFactory transferFactory)
		{
			this.provider = provider;
			this.transactionID = transactionID;
			this.transferFactory = transferFactory;
		}

		/// <summary>
		/// One line's conference start. The first binds the surviving and the other calls and
		/// collects the lines expected to report the end; each adds its own line.
		/// </summary>
		internal void conferenceStartedEvent(AddressImpl address, ICCNLine line, CCNGlobalCallID survivingGlobalCallID, CCNGlobalCallID[] otherGlobalCallIDs)
		{
			if (!actualEndLines.contains(line))
			{
				actualEndLines.addElement(line);
			}
			if (!expectedEndLines.contains(line))
			{
				expectedEndLines.addElement(line);
			}
			if (conferenceStarted)
			{
				return;
			}
			conferenceStarted = true;
			CallFactory callFactory = provider.Z();
			survivingCall = callFactory.C(survivingGlobalCallID);
			bind(survivingCall);
			for (int i = 0; otherGlobalCallIDs != null && i < otherGlobalCallIDs.Length; i++)
			{
				bind(callFactory.C(otherGlobalCallIDs[i]));
			}
			provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("ConferenceManager.conferenceStartedEvent: TransactionID=").append(transactionID).append(" calls=").append(calls.size()).append(" expected lines=").append(expectedEndLines.size()).toString());
		}

		/// <summary>Binds the call to this manager and expects an end from each line of its observed connections.</summary>
		private void bind(CallImpl call)
		{
			if (call == null || calls.contains(call))
			{
				return;
			}
			calls.addElement(call);
			call.Z(this);
			call.cqh.setConference(true, this);
			javax.telephony.Connection[] connections = call.getConnections();
			for (int c = 0; connections != null && c < connections.Length; c++)
			{
				ICCNCall[] ccnCalls = ((ConnectionImpl)connections[c]).Z();
				for (int k = 0; ccnCalls != null && k < ccnCalls.Length; k++)
				{
					if (ccnCalls[k] != null && ccnCalls[k].getLine() != null && !expectedEndLines.contains(ccnCalls[k].getLine()))
					{
						expectedEndLines.addElement(ccnCalls[k].getLine());
					}
				}
			}
		}

		/// <summary>One line's conference end; the last one releases the calls.</summary>
		internal void conferenceEndedEvent(ICCNLine line, bool success)
		{
			conferenceFailed = conferenceFailed || !success;
			actualEndLines.removeElement(line);
			expectedEndLines.removeElement(line);
			endIfDone();
		}

		/// <summary>
		/// An idle call on a line that never reported the start will not report the end either, so
		/// that line is no longer waited for.
		/// </summary>
		public void handleIdleEventForConfCount(ICCNCall ccnCall)
		{
			if (ccnCall != null && ccnCall.getLine() != null && expectedEndLines.contains(ccnCall.getLine()) && !actualEndLines.contains(ccnCall.getLine()))
			{
				expectedEndLines.removeElement(ccnCall.getLine());
				endIfDone();
			}
		}

		private void endIfDone()
		{
			provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("ConferenceManager: TransactionID=").append(transactionID).append(" lines still expected=").append(expectedEndLines.size()).toString());
			if (expectedEndLines.isEmpty())
			{
				cleanup();
			}
		}

		/// <summary>Unbinds every call and removes this manager from the factory.</summary>
		internal void cleanup()
		{
			com.calranex.cti.util.Iterator iterator = calls.elements();
			while (iterator.hasMoreElements())
			{
				CallImpl call = (CallImpl)iterator.nextElement();
				call.cqh.setConference(false, null);
				call.Z((ConferenceManager)null);
			}
			calls.removeAllElements();
			transferFactory.C(transactionID);
			provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("ConferenceManager: conference ended, TransactionID=").append(transactionID).append(conferenceFailed ? " failed" : " succeeded").toString());
		}
	}
}
