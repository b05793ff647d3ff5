namespace com.calranex.cti.client {
	/// <summary>
	/// The state of a call leg on a line, as CallStateChanged, NewCall and ExistingCall report it.
	/// </summary>
	public interface CALLSTATE {
		public const int IDLE = 1;
		public const int OFFERING = 2;
		public const int ACCEPTED = 3;
		public const int DIALTONE = 4;
		public const int DIALING = 5;
		public const int RINGBACK = 6;
		public const int CONNECTED = 8;
		public const int PROCEEDING = 9;
		public const int ONHOLD = 10;
		public const int DISCONNECTED = 14;
		public const int UNKNOWN = 15;
		public const int CONNECTED_INACTIVE = 16;
		public const int PROGRESSING = 17;
		public const int WHISPER = 18;
	}
}
