/*
 * Request to open a device by name. It carries the DeviceEventFilter that selects the device
 * events wanted and a softkey application ID, alongside the base sequence number.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Opens a device by name for the events its filter asks for.
	/// </summary>
	[Serializable]
	public sealed class DeviceOpenRequest : com.calranex.cti.protocol.Request
	{
		public string deviceName;

		public com.calranex.cti.protocol.DeviceEventFilter filter;

		public int softkeyApplicationId;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.DeviceOpenRequest"));

		public DeviceOpenRequest()
		{
		}

		/// <summary>
		/// Keeps the filter reference as passed, not a copy, so later changes to that filter object
		/// show through this request.
		/// </summary>
		public DeviceOpenRequest(int sequenceNumber, string deviceName, com.calranex.cti.protocol.DeviceEventFilter filter, int softkeyApplicationId)
			: base(sequenceNumber)
		{
			this.deviceName = deviceName;
			this.filter = filter;
			this.softkeyApplicationId = softkeyApplicationId;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
