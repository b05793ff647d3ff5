namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// A call on a line of the provider's devices: the line's leg of the call, as the line's call
	/// events report it. The provider keeps it in its call map from the first event until it closes.
	/// </summary>
	public class Call : java.lang.Object, ICCNCall
	{
		private readonly Line line;

		private readonly CCNCallID callID;

		private CCNGlobalCallID globalCallID;

		private CallInfo callInfo;

		private int state;

		private int destinationType;

		private int destinationCallManagerID;

		private int ctiCallType;

		private byte[] userData;

		internal Call(Line line, CCNCallID callID)
		{
			this.line = line;
			this.callID = callID;
			callInfo = new CallInfo(this, new com.calranex.cti.protocol.CallInfo());
		}

		public virtual ICCNLine getLine()
		{
			return line;
		}

		public virtual string getDeviceName()
		{
			return line.getDevice().getName();
		}

		public virtual CCNCallID getCallID()
		{
			return callID;
		}

		public virtual CCNGlobalCallID getGlobalCallID()
		{
			return globalCallID;
		}

		public virtual void setGlobalCallID(CCNGlobalCallID globalCallID)
		{
			this.globalCallID = globalCallID;
		}

		public virtual ICCNCallInfo getCallInfo()
		{
			return callInfo;
		}

		public virtual int getState()
		{
			return state;
		}

		// The protocol reports no privacy, call select or remote-in-use changes: a call is never
		// private, selected or in use elsewhere.
		public virtual int getCallSelectStatus()
		{
			return 0;
		}

		public virtual bool isPrivacyOn()
		{
			return false;
		}

		public virtual bool isRemoteInUse()
		{
			return false;
		}

		public virtual int getDestinationType()
		{
			return destinationType;
		}

		public virtual int getDestinationCallManagerID()
		{
			return destinationCallManagerID;
		}

		public virtual int getCtiCallType()
		{
			return ctiCallType;
		}

		public virtual byte[] getUserData()
		{
			return userData;
		}

		public virtual void Answer()
		{
			line.request(new com.calranex.cti.protocol.CallAnswerRequest(line.provider.nextRequestId(), line.callManagerID, line.lineID, callID.getCallID()), "com.calranex.cti.protocol.CallAnswerResponse");
		}

		public virtual void Drop()
		{
			line.request(new com.calranex.cti.protocol.CallDropRequest(line.provider.nextRequestId(), line.callManagerID, line.lineID, callID.getCallID()), "com.calranex.cti.protocol.CallDropResponse");
		}

		/// <summary>What a new or existing call event tells of the call.</summary>
		internal void update(com.calranex.cti.protocol.NewCallEvent evt)
		{
			update(evt.info, evt.state);
			globalCallID = new CCNGlobalCallID(evt.globalCallManagerID, evt.globalCallID);
			destinationType = evt.destinationType;
			destinationCallManagerID = evt.farEndpointCallManagerID;
			ctiCallType = evt.ctiCallType;
			userData = evt.userData;
		}

		/// <summary>The parties as an event now gives them, and the call's state.</summary>
		internal void update(com.calranex.cti.protocol.CallInfo info, int state)
		{
			if (info != null)
			{
				callInfo = new CallInfo(this, info);
			}
			this.state = state;
		}

		public override string toString()
		{
			return CTITrace.callToString(this);
		}
	}
}
