using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Opens a line of a device (the device by name: a park number's line has no open device) for
	/// the observer's events.
	/// </summary>
	[Serializable]
	public sealed class LineOpenRequest : com.calranex.cti.protocol.Request
	{
		public string deviceName;

		public string lineName;

		public string partition;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.LineOpenRequest"));

		public LineOpenRequest()
		{
		}

		public LineOpenRequest(int sequenceNumber, string deviceName, string lineName, string partition)
			: base(sequenceNumber)
		{
			this.deviceName = deviceName;
			this.lineName = lineName;
			this.partition = partition;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
