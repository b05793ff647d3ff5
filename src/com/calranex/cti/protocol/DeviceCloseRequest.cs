/*
 * Request to close a device the client has open, identified by call manager and device ID, with
 * the sequence number stored by the base request.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Closes an open device.
	/// </summary>
	[Serializable]
	public sealed class DeviceCloseRequest : com.calranex.cti.protocol.Request
	{
		public int callManagerID;

		public int deviceID;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceCloseRequest"));

		public DeviceCloseRequest()
		{
		}

		/// <summary>
		/// Copies both IDs unchecked. The empty constructor leaves them at zero.
		/// </summary>
		public DeviceCloseRequest(int sequenceNumber, int callManagerID, int deviceID)
			: base(sequenceNumber)
		{
			this.callManagerID = callManagerID;
			this.deviceID = deviceID;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
