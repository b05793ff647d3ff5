/*
 * Codes for changes to a user's devices and settings that the provider reports. Most are single
 * bits from 1 to 1024, but 9 and 257 to 260 are not single bits, so they read as combinations of
 * other flags.
 */
namespace com.calranex.cti.client {
	public interface PROVIDERUSERNOTIFYTYPE {
		public const int NONE = 0;
		public const int DEVICEADD = 1;
		public const int DEVICEREMOVE = 2;
		public const int DEVICECHANGE = 4;
		public const int USERDELETED = 8;
		/// <summary>
		/// 9 equals USERDELETED | DEVICEADD (8 | 1), so test for it by equality, not with a bit
		/// mask.
		/// </summary>
		public const int DEVICEDELETEDFROMDB = 9;
		public const int SUPERPROVIDERCHANGED = 16;
		public const int CGPNCHANGED = 32;
		public const int PARKDNMONITORCHANGED = 64;
		public const int RECORDINGCHANGED = 128;
		public const int MONITORINGCHANGED = 256;
		public const int IPV6CHANGED = 512;
		public const int AUTOPICKUPCHANGED = 1024;
		/// <summary>
		/// 257 to 260 each share bit 256 with MONITORINGCHANGED: 257 &amp; 256 is nonzero, so a bit
		/// test for MONITORINGCHANGED also matches these four codes.
		/// </summary>
		public const int DEVICEADDBYEMNOTIFICATION = 257;
		public const int DEVICEREMOVEBYEMNOTIFICATION = 258;
		public const int DEVICEADDBYPROFILEADDNOTIFICATION = 259;
		public const int DEVICEREMOVEBYPROFILEREMOVENOTIFICATION = 260;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int NONE = 0;
			public const int DEVICEADD = 1;
			public const int DEVICEREMOVE = 2;
			public const int DEVICECHANGE = 4;
			public const int USERDELETED = 8;
			public const int DEVICEDELETEDFROMDB = 9;
			public const int SUPERPROVIDERCHANGED = 16;
			public const int CGPNCHANGED = 32;
			public const int PARKDNMONITORCHANGED = 64;
			public const int RECORDINGCHANGED = 128;
			public const int MONITORINGCHANGED = 256;
			public const int IPV6CHANGED = 512;
			public const int AUTOPICKUPCHANGED = 1024;
			public const int DEVICEADDBYEMNOTIFICATION = 257;
			public const int DEVICEREMOVEBYEMNOTIFICATION = 258;
			public const int DEVICEADDBYPROFILEADDNOTIFICATION = 259;
			public const int DEVICEREMOVEBYPROFILEREMOVENOTIFICATION = 260;
		}
	}
}
