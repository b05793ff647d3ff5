/*
 * Reports that an announcement began on a call. It keeps the announcement's ID string alongside
 * the base's call, cause, meta code and reason. getID returns the constant ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>An announcement started playing on the call.</summary>
	public sealed class CalranexAnnouncementStartedEvImpl : CallEvImpl
	{
		public const int ID = 1109;

		private readonly string announcementId;

		internal CalranexAnnouncementStartedEvImpl(CallImpl call, string announcementId, int cause, int metaCode, int reason) : base("CalranexAnnouncementStartedEv", call, cause, metaCode, reason)
		{
			this.announcementId = announcementId;
		}

		public static void EnsureLoaded()
		{
		}

		public string getAnnouncementId()
		{
			return announcementId;
		}

		public override int getID()
		{
			return ID;
		}
	}
}
