/*
 * What the server allows the login, as one bool per right plus an int mask. The class only holds
 * these values and returns its cached field list.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The rights and capabilities the server grants the login.
	/// </summary>
	[Serializable]
	public sealed class ProviderCapabilitiesInfo : com.calranex.cti.protocol.ProtocolElement
	{
		public bool controlAnyDevice;

		public bool modifyCallingParty;

		public bool monitorParkDN;

		public bool allowCallRecording;

		public bool allowCallMonitoring;

		public bool canSupportIPv6;

		public bool canAutoPickup;

		/// <summary>
		/// The mask is a separate int, not computed from the bools above.
		/// </summary>
		public int providerCapabilityMask;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ProviderCapabilitiesInfo"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
