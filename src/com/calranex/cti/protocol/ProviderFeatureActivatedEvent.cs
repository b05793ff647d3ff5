/*
 * Provider event reporting that a feature, given as an int featureID, was activated on a named
 * device. It carries the dialed digits and the called, calling and redirect party details.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A feature was activated on a device.
	/// </summary>
	[Serializable]
	public sealed class ProviderFeatureActivatedEvent : com.calranex.cti.protocol.ProviderEvent
	{
		public int featureID;

		public string deviceName;

		public string dialedDigits;

		public com.calranex.cti.protocol.PartyInfo calledPartyInfo;

		public com.calranex.cti.protocol.PartyInfo callingPartyInfo;

		public com.calranex.cti.protocol.RedirectPartyInfo redirectPartyInfo;

		/// <summary>
		/// A plain string that sits beside callingPartyInfo. The two are set separately.
		/// </summary>
		public string globalizedCallingParty;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ProviderFeatureActivatedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
