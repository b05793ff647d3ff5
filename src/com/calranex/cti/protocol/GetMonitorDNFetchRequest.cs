using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Asks for the next batch of at most count park numbers of an enumeration.
	/// </summary>
	[Serializable]
	public sealed class GetMonitorDNFetchRequest : com.calranex.cti.protocol.Request
	{
		public int enumerationHandle;

		public int count;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.GetMonitorDNFetchRequest"));

		public GetMonitorDNFetchRequest()
		{
		}

		public GetMonitorDNFetchRequest(int sequenceNumber, int enumerationHandle, int count)
			: base(sequenceNumber)
		{
			this.enumerationHandle = enumerationHandle;
			this.count = count;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
