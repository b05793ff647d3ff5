/*
 * Carries a completion event's requestId and result. Its field list is computed once in the static
 * constructor, and every getSerializableFields call returns that same cached array.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public partial class ProviderGetAllDevicesAndLinesCompletedEvent : com.calranex.cti.protocol.ProviderEvent
	{
		public int requestId;

		public int result;

		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class AllDevicesEventClass;

		/// <summary>
		/// The body is empty, but calling it still forces the static constructor to run first, so
		/// the field list exists before any later use.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetAllDevicesAndLinesCompletedEvent()
		{
			// The class object is reused if already set; otherwise it is loaded by name and stored
			// first.
			ProviderGetAllDevicesAndLinesCompletedEvent.serializableFields = ProtocolElement.calculateSerializableFields((AllDevicesEventClass == null) ? (AllDevicesEventClass = ProviderGetAllDevicesAndLinesCompletedEvent.LoadAllDevicesEventClass("com.calranex.cti.protocol.ProviderGetAllDevicesAndLinesCompletedEvent")) : AllDevicesEventClass);
		}
	}
}
