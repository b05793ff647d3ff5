/*
 * Carries an int enumerationHandle. The type's field array is built once when the class
 * initializes, and getSerializableFields returns it without recomputing it for any instance.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public sealed partial class ProviderGetDeviceInfoResponse : com.calranex.cti.protocol.Response
	{
		public int enumerationHandle;

		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class DeviceInfoResponseClass;

		/// <summary>
		/// Calling this empty method forces type initialization, so the field array is set before
		/// it is used.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetDeviceInfoResponse()
		{
			// Reuses DeviceInfoResponseClass if present; otherwise it loads the class by name and
			// caches it before computing fields.
			ProviderGetDeviceInfoResponse.serializableFields = ProtocolElement.calculateSerializableFields((DeviceInfoResponseClass == null) ? (DeviceInfoResponseClass = ProviderGetDeviceInfoResponse.LoadDeviceInfoResponseClass("com.calranex.cti.protocol.ProviderGetDeviceInfoResponse")) : DeviceInfoResponseClass);
		}
	}
}
