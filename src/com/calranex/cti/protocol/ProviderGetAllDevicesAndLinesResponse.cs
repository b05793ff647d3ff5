/*
 * A response type whose shown logic is a static field array. The array is filled when the type
 * initializes and returned as-is, shared by all instances, through getSerializableFields.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	[Serializable]
	public sealed partial class ProviderGetAllDevicesAndLinesResponse : com.calranex.cti.protocol.Response
	{
		private static readonly j.lang.reflect.Field[] serializableFields;

		internal static j.lang.Class AllDevicesResponseClass;

		/// <summary>
		/// The body is empty, but invoking it runs the static constructor if that has not happened
		/// yet.
		/// </summary>
		public static void EnsureLoaded()
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}

		static ProviderGetAllDevicesAndLinesResponse()
		{
			// Reuses AllDevicesResponseClass when already set; otherwise it loads the class by its
			// full name before computing fields.
			ProviderGetAllDevicesAndLinesResponse.serializableFields = ProtocolElement.calculateSerializableFields((AllDevicesResponseClass == null) ? (AllDevicesResponseClass = ProviderGetAllDevicesAndLinesResponse.LoadAllDevicesResponseClass("com.calranex.cti.protocol.ProviderGetAllDevicesAndLinesResponse")) : AllDevicesResponseClass);
		}
	}
}
