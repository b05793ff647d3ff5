/*
 * Builds a request for one named device and its lines, with the sequence number going to the base,
 * and reports the class's serializableFields array as the fields to serialize.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderGetSingleDeviceAndLinesRequest
	{
		public ProviderGetSingleDeviceAndLinesRequest()
		{
		}

		public ProviderGetSingleDeviceAndLinesRequest(int sequenceNumber, string deviceName)
			: base(sequenceNumber)
		{
			this.deviceName = deviceName;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
