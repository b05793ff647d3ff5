using System;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// Anything sent whole over the connection: a request, a response, an event or a heartbeat.
	/// </summary>
	[Serializable]
	public abstract class Message : com.calranex.cti.protocol.ProtocolElement
	{
	}
}
