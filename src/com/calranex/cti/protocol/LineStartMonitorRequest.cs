/*
 * Request for one line to start monitoring a call on another line. It gives the monitoring line by
 * call manager and line ID, and the monitored call by its own call manager and call ID.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Starts a monitoring call from a line on another line's call, in a monitor mode and with a
	/// tone direction.
	/// </summary>
	[Serializable]
	public sealed class LineStartMonitorRequest : com.calranex.cti.protocol.Request
	{
		public int callManagerID;

		public int lineID;

		/// <summary>
		/// The monitored call carries its own call manager ID, separate from the monitoring line's,
		/// so the two may differ.
		/// </summary>
		public int monitoredCallManagerID;

		public int monitoredCallID;

		/// <summary>
		/// Mode and tone direction are raw int codes, passed through unchecked.
		/// </summary>
		public int monitorMode;

		public int toneDirection;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineStartMonitorRequest"));

		public LineStartMonitorRequest()
		{
		}

		public LineStartMonitorRequest(int sequenceNumber, int callManagerID, int lineID, int monitoredCallManagerID, int monitoredCallID, int monitorMode, int toneDirection)
			: base(sequenceNumber)
		{
			this.callManagerID = callManagerID;
			this.lineID = lineID;
			this.monitoredCallManagerID = monitoredCallManagerID;
			this.monitoredCallID = monitoredCallID;
			this.monitorMode = monitorMode;
			this.toneDirection = toneDirection;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
