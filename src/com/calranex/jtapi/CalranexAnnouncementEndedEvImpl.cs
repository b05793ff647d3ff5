/*
 * Reports the end of an announcement on a call. It carries whether the announcement completed and
 * an end reason, alongside the cause, meta code and reason the base keeps. getID returns the
 * constant ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>An announcement on the call ended, completed or not.</summary>
	public sealed class CalranexAnnouncementEndedEvImpl : CallEvImpl
	{
		public const int ID = 1110;

		private readonly bool completed;

		private readonly int endReason;

		internal CalranexAnnouncementEndedEvImpl(CallImpl call, bool completed, int endReason, int cause, int metaCode, int reason) : base("CalranexAnnouncementEndedEv", call, cause, metaCode, reason)
		{
			this.completed = completed;
			this.endReason = endReason;
		}

		public static void EnsureLoaded()
		{
		}

		public bool getCompleted()
		{
			return completed;
		}

		public int getEndReason()
		{
			return endReason;
		}

		public override int getID()
		{
			return ID;
		}
	}
}
