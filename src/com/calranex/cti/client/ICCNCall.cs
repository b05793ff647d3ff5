namespace com.calranex.cti.client
{
	/// <summary>
	/// A call as one line sees it (a call leg): its ids, state and parties, and the requests a line
	/// can make on it.
	/// </summary>
	public interface ICCNCall
	{
		ICCNLine getLine();

		string getDeviceName();

		CCNCallID getCallID();

		CCNGlobalCallID getGlobalCallID();

		void setGlobalCallID(CCNGlobalCallID globalCallID);

		ICCNCallInfo getCallInfo();

		int getState();

		int getCallSelectStatus();

		bool isPrivacyOn();

		bool isRemoteInUse();

		int getDestinationType();

		int getDestinationCallManagerID();

		int getCtiCallType();

		byte[] getUserData();

		/// <summary>Answers the call ringing on the line.</summary>
		void Answer();

		/// <summary>Drops the line's leg of the call.</summary>
		void Drop();
	}
}
