/*
 * Request to close an open line named by call manager and line ID. The sequence number goes to the
 * base request constructor.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Closes an open line.
	/// </summary>
	[Serializable]
	public sealed class LineCloseRequest : com.calranex.cti.protocol.Request
	{
		public int callManagerID;

		public int lineID;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineCloseRequest"));

		public LineCloseRequest()
		{
		}

		/// <summary>
		/// Both IDs are copied without a check. The empty constructor leaves them at zero.
		/// </summary>
		public LineCloseRequest(int sequenceNumber, int callManagerID, int lineID)
			: base(sequenceNumber)
		{
			this.callManagerID = callManagerID;
			this.lineID = lineID;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
