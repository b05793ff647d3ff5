using System;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A message the client sends and the server answers with a response of the same sequence
	/// number.
	/// </summary>
	[Serializable]
	public abstract class Request : com.calranex.cti.protocol.Message
	{
		public int sequenceNumber;

		public static void EnsureLoaded()
		{
		}

		protected Request()
		{
		}

		protected Request(int sequenceNumber)
		{
			this.sequenceNumber = sequenceNumber;
		}
	}
}
