using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A transfer of a line's calls has started: the controller, the surviving (final) call and the
	/// other (consult) call with their types, and the controller's legs of each.
	/// </summary>
	[Serializable]
	public sealed class LineTransferStartedEvent : com.calranex.cti.protocol.LineEvent
	{
		public int transactionID;

		public string controllerNumber;

		public string controllerName;

		public string controllerPartition;

		public string controllerDeviceName;

		public int survivingCallID;

		public int otherCallID;

		public int survivingCallType;

		public int otherCallType;

		public int finalControllerCallID;

		public int otherControllerCallID;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineTransferStartedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
