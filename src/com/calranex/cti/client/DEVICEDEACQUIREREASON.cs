/*
 * Defines integer reason codes as constants on a class that has no state of its own.
 */
using System;
namespace com.calranex.cti.client
{
	[global::IKVM.Attributes.SourceFile("com/calranex/cti/client/DEVICEDEACQUIREREASON.java")]
	public class DEVICEDEACQUIREREASON : java.lang.Object
	{
		[IKVM.Attributes.LineNumberTable(4)]
		public DEVICEDEACQUIREREASON()
		{
		}

		/// <summary>
		/// Zero is the fallback code, used when no specific reason applies.
		/// </summary>
		public const int UNKNOWN = 0;

		public const int DEVICEDELETED = 1;
	}
}
