/*
 * Builds the request the client sends to open a provider. The parameterless constructor leaves
 * every field at its default. The full constructor first lets the base take the sequence number,
 * then copies each argument into the field of the same name. getSerializableFields hands back the
 * class's serializableFields array as the list of fields to serialize.
 */
using j = java;

namespace com.calranex.cti.protocol
{
	public partial class ProviderOpenRequest
	{
		public ProviderOpenRequest()
		{
		}

		/// <summary>
		/// The login goes as a UnicodeString; lightWeightOpen is left false.
		/// </summary>
		public ProviderOpenRequest(int sequenceNumber, string provider, string qbeClientVersion, string login, byte[] password, com.calranex.cti.protocol.ProviderEventFilter filter, string applicationID, int desiredServerHeartbeatTime, int requestTimer, int cmAssignedApplicationID, string pluginName, int applicationPriority, string ssoticket, int autheticationType, bool requestOldDeviceLineFetch, byte[] encryptedKey, byte[] encryptedToken)
			: base(sequenceNumber)
		{
			this.provider = provider;
			this.qbeClientVersion = qbeClientVersion;
			this.login = new com.calranex.cti.protocol.UnicodeString(login);
			// The password, encryptedKey and encryptedToken arrays are stored by reference, not
			// copied. Any change the caller makes to those arrays after construction therefore
			// shows up in the request.
			this.password = password;
			this.filter = filter;
			this.applicationID = applicationID;
			this.desiredServerHeartbeatTime = desiredServerHeartbeatTime;
			this.requestTimer = requestTimer;
			this.cmAssignedApplicationID = cmAssignedApplicationID;
			this.pluginName = pluginName;
			this.applicationPriority = applicationPriority;
			this.ssoticket = ssoticket;
			this.autheticationType = autheticationType;
			this.requestOldDeviceLineFetch = requestOldDeviceLineFetch;
			this.encryptedKey = encryptedKey;
			this.encryptedToken = encryptedToken;
		}

		internal override j.lang.reflect.Field[] getSerializableFields()
		{
			return serializableFields;
		}
	}
}
