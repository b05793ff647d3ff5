using com.calranex.cti.client;

namespace com.calranex.jtapi
{
	/// <summary>
	/// The provider's transfer and conference transactions: one TransferManager or ConferenceManager
	/// per transaction ID, made on the first line event that names it and removed when it ends. The
	/// line observers hand their transfer and conference events here.
	/// </summary>
	public sealed class TransferFactory : java.lang.Object
	{
		private readonly ProviderImpl provider;
		private readonly java.util.Hashtable transfers = new java.util.Hashtable();
		private readonly java.util.Hashtable conferences = new java.util.Hashtable();

		internal TransferFactory(ProviderImpl provider)
		{
			this.provider = provider;
		}

		/// <summary>The transaction's transfer manager, made when it has none.</summary>
		internal TransferManager I(int transactionID)
		{
			lock (transfers)
			{
				TransferManager manager = (TransferManager)transfers.get(new java.lang.Integer(transactionID));
				if (manager == null)
				{
					manager = new TransferManager(provider, transactionID, this);
					transfers.put(new java.lang.Integer(transactionID), manager);
				}
				return manager;
			}
		}

		/// <summary>Forgets the transaction's transfer manager.</summary>
		internal void Z(int transactionID)
		{
			lock (transfers)
			{
				transfers.remove(new java.lang.Integer(transactionID));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal void transferStarted(AddressCallObserver observer, ICCNLine line, int transactionID, string controllerNumber, string controllerName, CCNGlobalCallID finalGlobalCallID, CCNGlobalCallID consultGlobalCallID, int finalType, int consultType, bool remoteInUse, string controllerPartition, string controllerDevice, CCNCallID finalCallID, CCNCallID consultCallID)
		{
			I(transactionID).transferStartedEvent(observer, line, transactionID, controllerNumber, controllerName, finalGlobalCallID, consultGlobalCallID, finalType, consultType, remoteInUse, controllerPartition, controllerDevice, finalCallID, consultCallID);
		}

		/// <summary>A line's transfer end; one for a transaction that already ended is only traced.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal void transferEnded(AddressImpl address, ICCNLine line, int transactionID, bool success, bool remoteInUse, ICCNCall[] idleCalls)
		{
			TransferManager manager;
			lock (transfers)
			{
				manager = (TransferManager)transfers.get(new java.lang.Integer(transactionID));
			}
			if (manager != null)
			{
				manager.transferEndedEvent(address, line, transactionID, !success, remoteInUse, idleCalls);
			}
			else
			{
				provider.jtapiImplDebugTrace(new java.lang.StringBuffer().append("TransferFactory: no transfer for TransactionID=").append(transactionID).toString());
			}
		}

		/// <summary>
		/// A party change of a call in a transfer (reason 2), for the transfer the call is bound to;
		/// a call bound to none is left to its CallManager alone.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal void conferenceStateChanged(CallImpl call, ICCNCall ccnCall, AddressImpl address, CCNGlobalCallID globalCallID, int confState, JTAPICCNParticipantInfo participant, JTAPICCNParticipantInfo[] participants, JTAPICCNParticipantInfo primaryParticipant, int participantCount)
		{
			TransferManager manager = call.I();
			if (manager != null)
			{
				manager.conferenceStateChanged(ccnCall, address, manager.getTransactionID(), globalCallID, confState, participant, participants, primaryParticipant, participantCount);
			}
		}

		/// <summary>The transaction's conference manager, made when it has none.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal void conferenceStarted(AddressImpl address, ICCNLine line, int transactionID, CCNGlobalCallID survivingGlobalCallID, CCNGlobalCallID[] otherGlobalCallIDs)
		{
			ConferenceManager manager = (ConferenceManager)conferences.get(new java.lang.Integer(transactionID));
			if (manager == null)
			{
				manager = new ConferenceManager(provider, transactionID, this);
				conferences.put(new java.lang.Integer(transactionID), manager);
			}
			manager.conferenceStartedEvent(address, line, survivingGlobalCallID, otherGlobalCallIDs);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal void conferenceEnded(ICCNLine line, int transactionID, bool success)
		{
			ConferenceManager manager = (ConferenceManager)conferences.get(new java.lang.Integer(transactionID));
			if (manager != null)
			{
				manager.conferenceEndedEvent(line, success);
			}
		}

		/// <summary>Forgets the transaction's conference manager.</summary>
		internal void C(int transactionID)
		{
			lock (this)
			{
				conferences.remove(new java.lang.Integer(transactionID));
			}
		}
	}
}
