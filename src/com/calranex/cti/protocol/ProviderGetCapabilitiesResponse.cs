/*
 * Carries a ProviderCapabilitiesInfo in a public field. The type's field array is computed once at
 * type initialization and shared by every instance through getSerializableFields.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public sealed partial class ProviderGetCapabilitiesResponse : com.calranex.cti.protocol.Response
	{
		public com.calranex.cti.protocol.ProviderCapabilitiesInfo providerCapabilitiesInfo;

		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class CapabilitiesResponseClass;

		/// <summary>
		/// Empty, but a call triggers the static constructor first, so serializableFields is
		/// populated.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetCapabilitiesResponse()
		{
			// Fills CapabilitiesResponseClass by loading the named class only if it is null, then
			// computes the field array from it.
			ProviderGetCapabilitiesResponse.serializableFields = ProtocolElement.calculateSerializableFields((CapabilitiesResponseClass == null) ? (CapabilitiesResponseClass = ProviderGetCapabilitiesResponse.LoadCapabilitiesResponseClass("com.calranex.cti.protocol.ProviderGetCapabilitiesResponse")) : CapabilitiesResponseClass);
		}
	}
}
