/*
 * Request that ends an enumeration named by the int enumerationHandle, alongside the sequence
 * number kept by the base request.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Ends a park-number enumeration.
	/// </summary>
	[Serializable]
	public sealed class GetMonitorDNCloseRequest : com.calranex.cti.protocol.Request
	{
		public int enumerationHandle;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.GetMonitorDNCloseRequest"));

		public GetMonitorDNCloseRequest()
		{
		}

		/// <summary>
		/// The handle is stored unchecked. The empty constructor leaves it at zero.
		/// </summary>
		public GetMonitorDNCloseRequest(int sequenceNumber, int enumerationHandle)
			: base(sequenceNumber)
		{
			this.enumerationHandle = enumerationHandle;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
