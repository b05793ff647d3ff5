using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A batch of park numbers; more tells whether another batch follows.
	/// </summary>
	[Serializable]
	public sealed class GetMonitorDNFetchResponse : com.calranex.cti.protocol.Response
	{
		public com.calranex.cti.protocol.DNInfo[] dninfo;

		public bool more;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.GetMonitorDNFetchResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
