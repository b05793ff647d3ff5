/*
 * A set of bool switches, one for each kind of provider notification the client can ask for when
 * it opens. All of them start false, so a fresh filter requests no notifications.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The provider notifications the client asks for when it opens.
	/// </summary>
	[Serializable]
	public sealed class ProviderEventFilter : com.calranex.cti.protocol.ProtocolElement
	{
		public bool deviceRegistered;

		public bool deviceUnregistered;

		public bool directoryChangeNotify;

		public bool deviceConfigChangeNotify;

		public bool deviceEMLoginStatusChangeNotify;

		public bool deviceMultiMediaCapabilityChangedNotify;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ProviderEventFilter"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
