using System;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// An event for one call on an open line: the line's leg of the call, numbered on that
	/// line's CallManager.
	/// </summary>
	[Serializable]
	public abstract class CallEvent : com.calranex.cti.protocol.LineEvent
	{
		public int callID;
	}
}
