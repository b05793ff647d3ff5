/*
 * Carries an int DNType. The class is not sealed, so a subclass may override
 * getSerializableFields, while this type computes its own field array once during static
 * initialization.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public partial class ProviderGetMonitorDNInfoRequest : com.calranex.cti.protocol.Request
	{
		public int DNType;

		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class MonitorDNInfoRequestClass;

		/// <summary>
		/// The body is empty; a call still makes the static constructor complete before returning.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetMonitorDNInfoRequest()
		{
			// Loads MonitorDNInfoRequestClass by name only while it is null, then computes the
			// shared field array from it.
			ProviderGetMonitorDNInfoRequest.serializableFields = ProtocolElement.calculateSerializableFields((MonitorDNInfoRequestClass == null) ? (MonitorDNInfoRequestClass = ProviderGetMonitorDNInfoRequest.LoadMonitorDNInfoRequestClass("com.calranex.cti.protocol.ProviderGetMonitorDNInfoRequest")) : MonitorDNInfoRequestClass);
		}
	}
}
