namespace com.calranex.cti.client
{
	/// <summary>A line of a device: a directory number in a partition.</summary>
	public interface ICCNLine
	{
		string getName();

		string getPartition();

		ICCNDevice getDevice();

		/// <summary>
		/// Opens the line for the observer: LineInService follows, then ExistingCall for each call
		/// already on the line and ExistingCallCompletedEvent.
		/// </summary>
		void Open(ICCNLineEvents observer);

		void Close();

		bool isOpen();

		/// <summary>The line's calls (ICCNCall) not yet closed.</summary>
		java.util.Enumeration EnumerateCalls();

		/// <summary>
		/// Starts a monitoring call from this line on another line's call, in a monitor mode
		/// (silent or whisper) with a tone direction (TONEDIRECTION); the new call arrives as
		/// NewCall on this line. Dropping it ends the session.
		/// </summary>
		ICCNCall StartMonitor(CCNCallID monitoredCall, int monitorMode, int toneDirection);
	}
}
