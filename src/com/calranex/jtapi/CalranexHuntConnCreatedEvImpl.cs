/*
 * Reports a new hunt connection, which goes to the base as the event's connection. The event adds
 * no data of its own beyond its constant ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>A hunt-pilot connection was added to the call.</summary>
	public sealed class CalranexHuntConnCreatedEvImpl : ConnEvImpl
	{
		public const int ID = 1101;

		internal CalranexHuntConnCreatedEvImpl(com.calranex.jtapi.extensions.CalranexHuntConnection connection, int cause, int metaCode, int reason) : base("CalranexHuntConnCreatedEv", connection, cause, metaCode, reason)
		{
		}

		public static void EnsureLoaded()
		{
		}

		public override int getID()
		{
			return ID;
		}
	}
}
