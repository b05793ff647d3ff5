/*
 * Reports that an announcement could not play on a call. It carries an error code alongside the
 * call, cause, meta code and reason that the base holds. getID returns the constant ID.
 */
namespace com.calranex.jtapi
{
	/// <summary>An announcement could not be played on the call.</summary>
	public sealed class CalranexAnnouncementErrorEvImpl : CallEvImpl
	{
		public const int ID = 1111;

		private readonly int errorCode;

		internal CalranexAnnouncementErrorEvImpl(CallImpl call, int errorCode, int cause, int metaCode, int reason) : base("CalranexAnnouncementErrorEv", call, cause, metaCode, reason)
		{
			this.errorCode = errorCode;
		}

		public static void EnsureLoaded()
		{
		}

		public int getErrorCode()
		{
			return errorCode;
		}

		public override int getID()
		{
			return ID;
		}
	}
}
