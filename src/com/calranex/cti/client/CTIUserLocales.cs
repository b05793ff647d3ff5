/*
 * Declares integer codes, one per language and region pairing, as constants on an interface, so
 * callers can pass or compare locale identifiers as plain ints. The interface has no methods, and
 * its nested static class repeats every value so the same numbers can also be reached through a
 * class. Nothing in this file validates a value, so code that receives an int must decide for
 * itself what to do with one that matches no constant.
 */
namespace com.calranex.cti.client
{
	public interface CTIUserLocales
	{
		/// <summary>
		/// Codes are not contiguous: 4, 17, 18, 31, 34 and 43 through 46 are skipped. A range check
		/// such as 1 to 56 would therefore accept numbers that name no locale here.
		/// </summary>
		public const int ENGLISH_UNITED_STATES = 1;
		public const int FRENCH_FRANCE = 2;
		public const int GERMAN_GERMANY = 3;
		public const int RUSSIAN_RUSSIA = 5;
		public const int SPANISH_SPAIN = 6;
		public const int ITALIAN_ITALY = 7;
		public const int DUTCH_NETHERLAND = 8;
		public const int NORWEGIAN_NORWAY = 9;
		public const int PORTUGUESE_PORTUGAL = 10;
		public const int SWEDISH_SWEDEN = 11;
		public const int DANISH_DENMARK = 12;
		public const int JAPANESE_JAPAN = 13;
		public const int HUNGARIAN_HUNGARY = 14;
		public const int POLISH_POLAND = 15;
		public const int GREEK_GREECE = 16;
		public const int TRADITIONAL_CHINESE_CHINA = 19;
		public const int SIMPLIFIED_CHINESE_CHINA = 20;
		public const int KOREAN_KOREA = 21;
		public const int FINNISH_FINLAND = 22;
		public const int PORTUGUESE_BRAZIL = 23;
		/// <summary>
		/// CHINESE_HONG_KONG (24) is a separate code from TRADITIONAL_CHINESE_CHINA (19) and
		/// SIMPLIFIED_CHINESE_CHINA (20), so a test for one of them never matches the others.
		/// </summary>
		public const int CHINESE_HONG_KONG = 24;
		public const int SLOVAK_SLOVAKIA = 25;
		public const int CZECH_CZECH_REPUBLIC = 26;
		public const int BULGARIAN_BULGARIA = 27;
		public const int CROATIAN_CROATIA = 28;
		public const int SLOVENIAN_SLOVENIA = 29;
		public const int ROMANIAN_ROMANIA = 30;
		public const int CATALAN_SPAIN = 32;
		/// <summary>
		/// ENGLISH_UNITED_KINGDOM (33) and ENGLISH_UNITED_STATES (1) are distinct codes, so
		/// comparing against one will not match the other.
		/// </summary>
		public const int ENGLISH_UNITED_KINGDOM = 33;
		/// <summary>
		/// The ARABIC_ entries fall in two separate runs, 35 to 38 and 47 to 56, so a single range
		/// test cannot find them all.
		/// </summary>
		public const int ARABIC_UNITED_ARAB_EMIRATES = 35;
		public const int ARABIC_OMAN = 36;
		public const int ARABIC_SAUDI_ARABIA = 37;
		public const int ARABIC_KUWAIT = 38;
		public const int HEBREW_ISRAEL = 39;
		public const int SERBIAN_REPUBLIC_OF_SERBIA = 40;
		public const int SERBIAN_REPUBLIC_OF_MONTENEGRO = 41;
		public const int THAI_THAILAND = 42;
		public const int ARABIC_ALGERIA = 47;
		public const int ARABIC_BAHRAIN = 48;
		public const int ARABIC_EGYPT = 49;
		public const int ARABIC_IRAQ = 50;
		public const int ARABIC_JORDAN = 51;
		public const int ARABIC_LEBANON = 52;
		public const int ARABIC_MOROCCO = 53;
		public const int ARABIC_QATAR = 54;
		public const int ARABIC_TUNISIA = 55;
		public const int ARABIC_YEMEN = 56;

		/// <summary>
		/// The IKVM attribute hides this static class from Java. It repeats each interface constant
		/// with the same name and value, giving .NET code a class-based path to the same numbers.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			/// <summary>
			/// Each value here must stay equal to its namesake on the interface. Editing only one
			/// copy makes the two access paths disagree.
			/// </summary>
			public const int ENGLISH_UNITED_STATES = 1;
			public const int FRENCH_FRANCE = 2;
			public const int GERMAN_GERMANY = 3;
			public const int RUSSIAN_RUSSIA = 5;
			public const int SPANISH_SPAIN = 6;
			public const int ITALIAN_ITALY = 7;
			public const int DUTCH_NETHERLAND = 8;
			public const int NORWEGIAN_NORWAY = 9;
			public const int PORTUGUESE_PORTUGAL = 10;
			public const int SWEDISH_SWEDEN = 11;
			public const int DANISH_DENMARK = 12;
			public const int JAPANESE_JAPAN = 13;
			public const int HUNGARIAN_HUNGARY = 14;
			public const int POLISH_POLAND = 15;
			public const int GREEK_GREECE = 16;
			public const int TRADITIONAL_CHINESE_CHINA = 19;
			public const int SIMPLIFIED_CHINESE_CHINA = 20;
			public const int KOREAN_KOREA = 21;
			public const int FINNISH_FINLAND = 22;
			public const int PORTUGUESE_BRAZIL = 23;
			public const int CHINESE_HONG_KONG = 24;
			public const int SLOVAK_SLOVAKIA = 25;
			public const int CZECH_CZECH_REPUBLIC = 26;
			public const int BULGARIAN_BULGARIA = 27;
			public const int CROATIAN_CROATIA = 28;
			public const int SLOVENIAN_SLOVENIA = 29;
			public const int ROMANIAN_ROMANIA = 30;
			public const int CATALAN_SPAIN = 32;
			public const int ENGLISH_UNITED_KINGDOM = 33;
			public const int ARABIC_UNITED_ARAB_EMIRATES = 35;
			public const int ARABIC_OMAN = 36;
			public const int ARABIC_SAUDI_ARABIA = 37;
			public const int ARABIC_KUWAIT = 38;
			public const int HEBREW_ISRAEL = 39;
			public const int SERBIAN_REPUBLIC_OF_SERBIA = 40;
			public const int SERBIAN_REPUBLIC_OF_MONTENEGRO = 41;
			public const int THAI_THAILAND = 42;
			public const int ARABIC_ALGERIA = 47;
			public const int ARABIC_BAHRAIN = 48;
			public const int ARABIC_EGYPT = 49;
			public const int ARABIC_IRAQ = 50;
			public const int ARABIC_JORDAN = 51;
			public const int ARABIC_LEBANON = 52;
			public const int ARABIC_MOROCCO = 53;
			public const int ARABIC_QATAR = 54;
			public const int ARABIC_TUNISIA = 55;
			public const int ARABIC_YEMEN = 56;
		}
	}
}
