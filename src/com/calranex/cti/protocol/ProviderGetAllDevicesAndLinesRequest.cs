/*
 * A request type with no instance fields declared here. It only exposes a field array that is
 * built once when the type initializes and handed back unchanged by getSerializableFields.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public sealed partial class ProviderGetAllDevicesAndLinesRequest : com.calranex.cti.protocol.Request
	{
		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class AllDevicesRequestClass;

		/// <summary>
		/// Nothing runs inside, yet any call makes the runtime finish the static constructor
		/// beforehand.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetAllDevicesAndLinesRequest()
		{
			// Loads and caches AllDevicesRequestClass only while it is null, then derives the
			// shared field array from it.
			ProviderGetAllDevicesAndLinesRequest.serializableFields = ProtocolElement.calculateSerializableFields((AllDevicesRequestClass == null) ? (AllDevicesRequestClass = ProviderGetAllDevicesAndLinesRequest.LoadAllDevicesRequestClass("com.calranex.cti.protocol.ProviderGetAllDevicesAndLinesRequest")) : AllDevicesRequestClass);
		}
	}
}
