using System;

namespace com.calranex.cti.protocol
{
	/// <summary>
	/// An event for the provider as a whole.
	/// </summary>
	[Serializable]
	public abstract class ProviderEvent : com.calranex.cti.protocol.Event
	{
		public static void EnsureLoaded()
		{
		}
	}
}
