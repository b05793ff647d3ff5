/*
 * Carries the request to answer a ringing call, which it names by call manager, line and call ID,
 * along with the sequence number that the base request keeps.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Answers the call ringing on a line.
	/// </summary>
	[Serializable]
	public sealed class CallAnswerRequest : com.calranex.cti.protocol.Request
	{
		public int callManagerID;

		public int lineID;

		public int callID;

		/// <summary>
		/// Built once when the type initializes and shared by every instance. The string repeats
		/// this class's own full name, and the compiler does not check it after a rename.
		/// </summary>
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallAnswerRequest"));

		public CallAnswerRequest()
		{
		}

		/// <summary>
		/// Copies the three IDs as given, with no range check. The parameterless constructor leaves
		/// them at zero.
		/// </summary>
		public CallAnswerRequest(int sequenceNumber, int callManagerID, int lineID, int callID)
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
