using System;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// A message the server sends on its own.
	/// </summary>
	[Serializable]
	public abstract class Event : com.calranex.cti.protocol.Message
	{
	}
}
