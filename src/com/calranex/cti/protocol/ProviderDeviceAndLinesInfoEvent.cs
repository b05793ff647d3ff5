using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// One device the login controls, with its lines; sent for each device while a device
	/// and line fetch runs, before its completed event.
	/// </summary>
	[Serializable]
	public sealed class ProviderDeviceAndLinesInfoEvent : com.calranex.cti.protocol.ProviderEvent
	{
		public string deviceName;

		public int type;

		public bool allowsRegistration;

		public int locale;

		public int encoding;

		public bool visitingDevice;

		public int protocol;

		public string altScript;

		public int ctiControl;

		public int supportsFeature;

		public int ipAddressingMode;

		public int roleOverMode;

		public bool builtInBridgeEnabled;

		public int deviceControlFlag;

		public com.calranex.cti.protocol.LineInfo[] lineInfo;

		public bool moreLines;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ProviderDeviceAndLinesInfoEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
