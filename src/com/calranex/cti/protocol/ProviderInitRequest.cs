using System;
using j = java;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The first request of a session; the server answers with what the client needs to
	/// encrypt its credentials.
	/// </summary>
	[Serializable]
	public sealed class ProviderInitRequest : com.calranex.cti.protocol.Request
	{
		public string provider;

		public string qbeClientVersion;

		public string applicationID;

		public string pluginName;

		private static readonly j.lang.reflect.Field[] serializableFields = ProtocolElement.calculateSerializableFields(LoadClass("com.calranex.cti.protocol.ProviderInitRequest"));

		public ProviderInitRequest()
		{
		}

		public ProviderInitRequest(int sequenceNumber, string provider, string qbeClientVersion, string applicationID, string pluginName)
			: base(sequenceNumber)
		{
			this.provider = provider;
			this.qbeClientVersion = qbeClientVersion;
			this.applicationID = applicationID;
			this.pluginName = pluginName;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
