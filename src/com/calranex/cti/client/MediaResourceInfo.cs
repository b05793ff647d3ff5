/*
 * Pairs a media resource id with a raw device-data byte array, both set at construction; getters
 * return them and toString summarises them.
 */
using IKVM.Attributes;

namespace com.calranex.cti.client
{
	public class MediaResourceInfo : java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int mediaResourceId;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private byte[] deviceData;

		[LineNumberTable(new byte[] { 159, 150, 104, 103, 103 })]
		public MediaResourceInfo(int mediaResourceId, byte[] deviceData)
		{
			this.mediaResourceId = mediaResourceId;
			// Only the array reference is kept, so later changes by the caller, or through
			// getDeviceData, show up here.
			this.deviceData = deviceData;
		}

		public virtual int getMediaResourceId()
		{
			return mediaResourceId;
		}

		public virtual byte[] getDeviceData()
		{
			return deviceData;
		}

		[LineNumberTable(new byte[] { 159, 164, 102, 108, 109, 108, 146 })]
		public override string toString()
		{
			// A null array prints as length 0, and the bytes themselves are never printed, only
			// their count.
			return "MediaResourceInfo[mediaResourceId=" + mediaResourceId
				+ ", deviceDataLength=" + (deviceData == null ? 0 : deviceData.Length) + "]";
		}
	}
}
