/*
 * Declares a serializable call event with three integer fields describing an ended monitoring
 * session, and hands its serializer a precomputed field list.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A monitoring session on a line's call has ended.
	/// </summary>
	[Serializable]
	public sealed class CallMonitoringEndedEvent : com.calranex.cti.protocol.CallEvent
	{
		public int monitorMode;

		public int cause;

		public int toneDirection;

		/// <summary>
		/// Computed once when the class initializes, and shared by every instance through
		/// getSerializableFields.
		/// </summary>
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.CallMonitoringEndedEvent"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
