using System;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// The server's answer to a request; it carries the request's sequence number.
	/// </summary>
	[Serializable]
	public abstract class Response : com.calranex.cti.protocol.Message
	{
		public int sequenceNumber;

		public static void EnsureLoaded()
		{
		}
	}
}
