/*
 * Immutable holder of three capability numbers fixed by the constructor; CallInfo creates one for
 * a party only when that party's multimedia bit mask is nonzero, and otherwise hands out null.
 */
namespace com.calranex.cti.client
{
	/// <summary>What a party's terminal can do beyond audio: video, telepresence, its screens.</summary>
	public class CCNMultiMediaCapabilityInfo : java.lang.Object
	{
		private readonly int videoCapability;

		private readonly int telepresenceInfo;

		private readonly int screenCount;

		public CCNMultiMediaCapabilityInfo(int videoCapability, int telepresenceInfo, int screenCount)
		{
			this.videoCapability = videoCapability;
			this.telepresenceInfo = telepresenceInfo;
			this.screenCount = screenCount;
		}

		public virtual int getVideoCapability()
		{
			return videoCapability;
		}

		public virtual int getTelepresenceInfo()
		{
			return telepresenceInfo;
		}

		public virtual int getScreenCount()
		{
			return screenCount;
		}
	}
}
