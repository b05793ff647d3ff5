/*
 * Ends a session; its only wire field is the sequenceNumber inherited from Request, so it is sent
 * as the class name followed by that int.
 */
using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Ends the session; the server answers, then closes the connection.
	/// </summary>
	[Serializable]
	public sealed class ProviderCloseRequest : com.calranex.cti.protocol.Request
	{
		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ProviderCloseRequest"));

		/// <summary>
		/// MessageInputStream builds incoming messages with newInstance, which needs this
		/// parameterless constructor.
		/// </summary>
		public ProviderCloseRequest()
		{
		}

		public ProviderCloseRequest(int sequenceNumber)
			: base(sequenceNumber)
		{
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
