/*
 * A request type without its own instance fields. Its field array is computed a single time during
 * type initialization, and getSerializableFields returns that one array for every instance.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public sealed partial class ProviderGetCapabilitiesRequest : com.calranex.cti.protocol.Request
	{
		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class CapabilitiesRequestClass;

		/// <summary>
		/// An empty method whose call guarantees the static constructor has completed.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetCapabilitiesRequest()
		{
			// The class is loaded by name only when CapabilitiesRequestClass is still null, and
			// the result is stored for reuse.
			ProviderGetCapabilitiesRequest.serializableFields = ProtocolElement.calculateSerializableFields((CapabilitiesRequestClass == null) ? (CapabilitiesRequestClass = ProviderGetCapabilitiesRequest.LoadCapabilitiesRequestClass("com.calranex.cti.protocol.ProviderGetCapabilitiesRequest")) : CapabilitiesRequestClass);
		}
	}
}
