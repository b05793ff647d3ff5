/*
 * Wraps one display string as a protocol element; ProviderOpenRequest sends its login in this
 * form. The list of fields to serialize is computed once for the type and reused by every
 * instance.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A user-visible name.
	/// </summary>
	[Serializable]
	public sealed class UnicodeString : com.calranex.cti.protocol.ProtocolElement
	{
		public string unicodedisplayName;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.UnicodeString"));

		/// <summary>
		/// Leaves unicodedisplayName null.
		/// </summary>
		public UnicodeString()
		{
		}

		public UnicodeString(string unicodedisplayName)
		{
			this.unicodedisplayName = unicodedisplayName;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
