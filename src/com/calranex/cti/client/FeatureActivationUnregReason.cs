/*
 * Defines integer result codes for registering a feature activation, as constants on a class that
 * has no state of its own.
 */
using System;
namespace com.calranex.cti.client
{
	[global::IKVM.Attributes.SourceFile("com/calranex/cti/client/FeatureActivationUnregReason.java")]
	public class FeatureActivationUnregReason : java.lang.Object
	{
		[IKVM.Attributes.LineNumberTable(3)]
		public FeatureActivationUnregReason()
		{
		}

		/// <summary>
		/// Zero is the only code named as no error; every other value names a failure.
		/// </summary>
		public const int REGISTER_FEAT_ACT_NO_ERROR = 0;

		public const int REGISTER_FEAT_ACT_TABLE_FULL = 1;

		public const int REGISTER_FEAT_ACT_UNKNOWN_MANAGER = 2;

		public const int REGISTER_FEAT_ACT_ALREADY_REGISTERED = 3;

		/// <summary>
		/// The codes run from 0 to 4 with no gaps.
		/// </summary>
		public const int REGISTER_FEAT_ACT_UNRECOGNIZED_MANAGER = 4;
	}
}
