namespace com.calranex.jtapi
{
	/// <summary>A feature on the call was cancelled; featureCall is the call of the feature, if any.</summary>
	public sealed class CalranexCallFeatureCancelledEvImpl : CallEvImpl
	{
		public const int ID = 1105;

		private readonly CallImpl featureCall;

		internal CalranexCallFeatureCancelledEvImpl(CallImpl call, int cause, int metaCode, CallImpl featureCall) : base("CalranexCallFeatureCancelledEv", call, cause, metaCode, 0)
		{
			this.featureCall = featureCall;
		}

		public static void EnsureLoaded()
		{
		}

		public CallImpl getFeatureCall()
		{
			return featureCall;
		}

		public override int getID()
		{
			return ID;
		}
	}
}
