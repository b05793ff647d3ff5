/*
 * Carries the last redirecting number and partition and the original partition as public strings.
 * The list of fields to serialize is worked out once, when the type initializes.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Where a feature activation was redirected from.
	/// </summary>
	[Serializable]
	public sealed class RedirectPartyInfo : com.calranex.cti.protocol.ProtocolElement
	{
		public string lastRedirectingNumber;

		public string lastRedirectingPartition;

		public string originalPartition;

		/// <summary>
		/// The string passed to LoadClass is this class's own full name, so a rename or move has to
		/// update it too.
		/// </summary>
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.RedirectPartyInfo"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
