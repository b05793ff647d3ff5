using System;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// An event for one open line, named by the handle its LineOpenResponse gave.
	/// </summary>
	[Serializable]
	public abstract class LineEvent : com.calranex.cti.protocol.Event
	{
		public int callManagerID;

		public int lineID;
	}
}
