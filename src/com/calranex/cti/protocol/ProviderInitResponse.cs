using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The server's public key and a nonce; the client encrypts its credentials with them.
	/// </summary>
	[Serializable]
	public sealed class ProviderInitResponse : com.calranex.cti.protocol.Response
	{
		public byte[] certificate;

		public string nonce;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ProviderInitResponse"));

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
