/*
 * Carries the request to drop one line's leg of a call, naming the leg by call manager, line and
 * call ID, plus a sequence number.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Drops a line's leg of a call.
	/// </summary>
	[Serializable]
	public sealed class CallDropRequest : com.calranex.cti.protocol.Request
	{
		public int callManagerID;

		public int lineID;

		public int callID;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallDropRequest"));

		public CallDropRequest()
		{
		}

		/// <summary>
		/// Stores the IDs as given with no range check. The parameterless constructor leaves them
		/// at zero instead.
		/// </summary>
		public CallDropRequest(int sequenceNumber, int callManagerID, int lineID, int callID)
			: base(sequenceNumber)
		{
			this.callManagerID = callManagerID;
			this.lineID = lineID;
			this.callID = callID;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
