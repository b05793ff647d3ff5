using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A call was parked on, picked up from, or left a park number (PARKSTATUS).
	/// </summary>
	[Serializable]
	public sealed class LineParkStatusEvent : com.calranex.cti.protocol.LineEvent
	{
		public int globalCallID;

		public string transactionID;

		public int parkState;

		public string parkDN;

		public string parkDNPartition;

		public string parkedParty;

		public string parkedPartyPartition;

		public bool isExisting;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineParkStatusEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
