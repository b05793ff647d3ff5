/*
 * Assigns an integer code to each device type. The values are sparse and grouped in bands rather
 * than numbered in sequence. The nested class hidden from Java repeats each code, and both copies
 * must hold the same numbers.
 */
namespace com.calranex.cti.client
{
	public interface DEVICETYPE
	{
		/// <summary>
		/// Codes 1 to 12 skip 9 and 11, so these values cannot index a dense array without holes.
		/// </summary>
		public const int STATION30SPPLUS = 1;
		public const int STATION12SPPLUS = 2;
		public const int STATION12SP = 3;
		public const int STATION12 = 4;
		public const int STATION30VIP = 5;
		public const int STATIONTELECASTER = 6;
		public const int STATIONTELECASTERMGR = 7;
		public const int STATIONTELECASTERBUS = 8;
		public const int STATIONVGC = 10;
		public const int STATIONATA = 12;
		public const int VIRTUAL30SPPLUS = 20;
		/// <summary>
		/// From here the codes rise in steps of ten, through 30, 40, 50, 60 and 70, with
		/// neighbouring entries packed together, such as 40 and 41 or 70 through 73.
		/// </summary>
		public const int ANALOGACCESS = 30;
		public const int DIGITALACCESSPRI = 40;
		public const int DIGITALACCESST1 = 41;
		public const int CONFERENCEBRIDGE = 50;
		public const int H225 = 60;
		public const int MUSICONHOLD = 70;
		public const int PILOT = 71;
		public const int CTIPORT = 72;
		public const int CTIROUTEPOINT = 73;
		public const int VOICEINBOX = 80;
		public const int VOICEINBOXADMIN = 81;
		public const int LINEANNUNCIATOR = 82;
		/// <summary>
		/// 84 follows 82 with 83 unused, and 90, 91 and 100 continue the sparse pattern.
		/// </summary>
		public const int APPCONTROLLEDCONFERENCEBRIDGE = 84;
		public const int ROUTEPOINT = 90;
		public const int ROUTEGROUP = 91;
		public const int LOADSIMULATOR = 100;
		/// <summary>
		/// The last four codes start at 20000, far from the low range, so they cannot be held in a
		/// byte or in a lookup table sized to 100.
		/// </summary>
		public const int STATION7905 = 20000;
		public const int STATION7902 = 20001;
		public const int STATION7912 = 20002;
		public const int STATION7935 = 20003;

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public static class __Fields
		{
			/// <summary>
			/// Mirrors the interface constants one for one, so any edit above must be repeated
			/// here.
			/// </summary>
			public const int STATION30SPPLUS = 1;
			public const int STATION12SPPLUS = 2;
			public const int STATION12SP = 3;
			public const int STATION12 = 4;
			public const int STATION30VIP = 5;
			public const int STATIONTELECASTER = 6;
			public const int STATIONTELECASTERMGR = 7;
			public const int STATIONTELECASTERBUS = 8;
			public const int STATIONVGC = 10;
			public const int STATIONATA = 12;
			public const int VIRTUAL30SPPLUS = 20;
			public const int ANALOGACCESS = 30;
			public const int DIGITALACCESSPRI = 40;
			public const int DIGITALACCESST1 = 41;
			public const int CONFERENCEBRIDGE = 50;
			public const int H225 = 60;
			public const int MUSICONHOLD = 70;
			public const int PILOT = 71;
			public const int CTIPORT = 72;
			public const int CTIROUTEPOINT = 73;
			public const int VOICEINBOX = 80;
			public const int VOICEINBOXADMIN = 81;
			public const int LINEANNUNCIATOR = 82;
			public const int APPCONTROLLEDCONFERENCEBRIDGE = 84;
			public const int ROUTEPOINT = 90;
			public const int ROUTEGROUP = 91;
			public const int LOADSIMULATOR = 100;
			public const int STATION7905 = 20000;
			public const int STATION7902 = 20001;
			public const int STATION7912 = 20002;
			public const int STATION7935 = 20003;
		}
	}
}
