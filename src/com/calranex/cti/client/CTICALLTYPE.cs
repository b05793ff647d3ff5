/*
 * Holds call-type codes as interface constants; apart from REGULARCALL, each value is a distinct
 * power of two.
 */
namespace com.calranex.cti.client
{
	[global::IKVM.Attributes.SourceFile("CTQF")]
	public interface CTICALLTYPE
	{
		/// <summary>
		/// REGULARCALL is 0, so ORing it in changes nothing; for example RECORDEDCALL |
		/// CHAPERONECALL = 48, and 48 &amp; RECORDEDCALL = 16.
		/// </summary>
		public const int REGULARCALL = 0;
		public const int INTERCOM_ORIGINATOR = 1;
		public const int INTERCOM_TARGET = 2;
		public const int SILENTMONITORCALL = 4;
		public const int SILENTMONITORCALL_TARGET = 8;
		public const int RECORDEDCALL = 16;
		public const int CHAPERONECALL = 32;
		public const int CFWD_ALL_SET = 64;
		public const int CFWD_ALL_CLEAR = 128;
		public const int WHISPERMONITORCALL = 256;
		public const int WHISPERMONITORCALL_TARGET = 512;
		public const int BIBCALL = 1024;
		public const int SERVERCALL = 2048;
		public const int SENDMEDIATOBIBCALL = 4096;
		public const int DVOCALL = 8192;
		public const int PERSISTENT_CALL = 16384;
		public const int ANNOUNCEMENT_CALL = 32768;
		public const int NURD_CALL = 65536;
	}
}
