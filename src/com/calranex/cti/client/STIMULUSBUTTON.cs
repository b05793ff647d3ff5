/*
 * Integer codes naming phone buttons or features that can be pressed, such as redial, hold,
 * transfer, forwarding and voicemail. Codes 1 to 17 are consecutive and then jump to 33 for five
 * generic application buttons, so a range check must cover both blocks.
 */
namespace com.calranex.cti.client {
	public interface STIMULUSBUTTON {
		public const int LASTNUMBERREDIAL = 1;
		public const int SPEEDDIAL = 2;
		public const int HOLD = 3;
		public const int TRANSFER = 4;
		public const int FORWARDALL = 5;
		public const int FORWARDBUSY = 6;
		public const int FORWARDNOANSWER = 7;
		public const int DISPLAY = 8;
		public const int LINE = 9;
		/// <summary>
		/// Codes 10 to 13 cover T.120 data features: chat, whiteboard, application sharing and file
		/// transfer.
		/// </summary>
		public const int T120CHAT = 10;
		public const int T120WHITEBOARD = 11;
		public const int T120APPLICATIONSHARING = 12;
		public const int T120FILETRANSFER = 13;
		public const int VIDEO = 14;
		public const int VOICEMAIL = 15;
		public const int ANSWERRELEASE = 16;
		public const int AUTOANSWER = 17;
		/// <summary>
		/// Generic application buttons follow 32 + n, so GENERICAPPB1 is 33 and GENERICAPPB5 is 37.
		/// </summary>
		public const int GENERICAPPB1 = 33;
		public const int GENERICAPPB2 = 34;
		public const int GENERICAPPB3 = 35;
		public const int GENERICAPPB4 = 36;
		public const int GENERICAPPB5 = 37;
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields {
			public const int LASTNUMBERREDIAL = 1;
			public const int SPEEDDIAL = 2;
			public const int HOLD = 3;
			public const int TRANSFER = 4;
			public const int FORWARDALL = 5;
			public const int FORWARDBUSY = 6;
			public const int FORWARDNOANSWER = 7;
			public const int DISPLAY = 8;
			public const int LINE = 9;
			public const int T120CHAT = 10;
			public const int T120WHITEBOARD = 11;
			public const int T120APPLICATIONSHARING = 12;
			public const int T120FILETRANSFER = 13;
			public const int VIDEO = 14;
			public const int VOICEMAIL = 15;
			public const int ANSWERRELEASE = 16;
			public const int AUTOANSWER = 17;
			public const int GENERICAPPB1 = 33;
			public const int GENERICAPPB2 = 34;
			public const int GENERICAPPB3 = 35;
			public const int GENERICAPPB4 = 36;
			public const int GENERICAPPB5 = 37;
		}
	}
}
