/*
 * Carries an int deviceGroup. The field list for this type is calculated once in the static
 * constructor, and getSerializableFields hands back that same array each time.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public sealed partial class ProviderGetDeviceInfoRequest : com.calranex.cti.protocol.Request
	{
		public int deviceGroup;

		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class DeviceInfoRequestClass;

		/// <summary>
		/// Has no statements; calling it only ensures the static constructor has already run.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetDeviceInfoRequest()
		{
			// Loads the class by its full name only when DeviceInfoRequestClass is null, keeping
			// the result for later reuse.
			ProviderGetDeviceInfoRequest.serializableFields = ProtocolElement.calculateSerializableFields((DeviceInfoRequestClass == null) ? (DeviceInfoRequestClass = ProviderGetDeviceInfoRequest.LoadDeviceInfoRequestClass("com.calranex.cti.protocol.ProviderGetDeviceInfoRequest")) : DeviceInfoRequestClass);
		}
	}
}
