/*
 * Carries a completion event's requestId and result. Being unsealed, it allows subclasses to
 * override getSerializableFields; its own field list is computed once in the static constructor
 * and returned unchanged afterward.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public partial class ProviderGetSingleDeviceAndLinesCompletedEvent : com.calranex.cti.protocol.ProviderEvent
	{
		public int requestId;

		public int result;

		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class SingleDeviceEventClass;

		/// <summary>
		/// Empty, yet any call triggers the static constructor, so serializableFields is ready
		/// beforehand.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetSingleDeviceAndLinesCompletedEvent()
		{
			// Reuses SingleDeviceEventClass when set, otherwise loads and stores it before
			// computing the fields.
			ProviderGetSingleDeviceAndLinesCompletedEvent.serializableFields = ProtocolElement.calculateSerializableFields((SingleDeviceEventClass == null) ? (SingleDeviceEventClass = ProviderGetSingleDeviceAndLinesCompletedEvent.LoadSingleDeviceEventClass("com.calranex.cti.protocol.ProviderGetSingleDeviceAndLinesCompletedEvent")) : SingleDeviceEventClass);
		}
	}
}
