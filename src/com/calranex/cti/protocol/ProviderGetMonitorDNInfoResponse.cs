/*
 * Carries an int monitorDNenumerationHandle. A field array computed once during type
 * initialization is shared by all instances and returned unchanged by each getSerializableFields
 * call.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public sealed partial class ProviderGetMonitorDNInfoResponse : com.calranex.cti.protocol.Response
	{
		public int monitorDNenumerationHandle;

		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class MonitorDNInfoResponseClass;

		/// <summary>
		/// Calling it does nothing itself but forces the static constructor to run first.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetMonitorDNInfoResponse()
		{
			// The class object is fetched by its full name only if MonitorDNInfoResponseClass is
			// null, and it is stored so later reads skip the load.
			ProviderGetMonitorDNInfoResponse.serializableFields = ProtocolElement.calculateSerializableFields((MonitorDNInfoResponseClass == null) ? (MonitorDNInfoResponseClass = ProviderGetMonitorDNInfoResponse.LoadMonitorDNInfoResponseClass("com.calranex.cti.protocol.ProviderGetMonitorDNInfoResponse")) : MonitorDNInfoResponseClass);
		}
	}
}
