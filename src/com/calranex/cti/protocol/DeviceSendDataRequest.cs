/*
 * Request that delivers a byte payload to an open device, addressed by call manager and device ID,
 * with a media resource ID and the base sequence number.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Sends a data object (such as a phone command) to an open device.
	/// </summary>
	[Serializable]
	public sealed class DeviceSendDataRequest : com.calranex.cti.protocol.Request
	{
		public int callManagerID;

		public int deviceID;

		public byte[] data;

		public int mediaResourceId;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceSendDataRequest"));

		public DeviceSendDataRequest()
		{
		}

		/// <summary>
		/// Stores the data array by reference, so a caller that reuses or edits the buffer
		/// afterwards changes this request's payload.
		/// </summary>
		public DeviceSendDataRequest(int sequenceNumber, int callManagerID, int deviceID, byte[] data, int mediaResourceId)
			: base(sequenceNumber)
		{
			this.callManagerID = callManagerID;
			this.deviceID = deviceID;
			this.data = data;
			this.mediaResourceId = mediaResourceId;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
