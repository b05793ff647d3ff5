/*
 * Declares the contract of a trace: eight levels numbered from 0 (EMERGENCIES) to 7 (DEBUGGING),
 * each with a matching name string, and println overloads that take a string or an object, with or
 * without a mnemonic. It also declares queries for whether the trace is enabled, and for its type,
 * sub-facility and name.
 */
using global::System;
using global::java.lang;
using Console = global::System.Console;

namespace com.calranex.services.tracing
{
	public interface Trace
	{
		public static class __Fields
		{
			public const int DEBUGGING = 7;

			public const string DEBUGGING_TRACE_NAME = "DEBUGGING";

			public const int INFORMATIONAL = 6;

			public const string INFORMATIONAL_TRACE_NAME = "INFORMATIONAL";

			public const int NOTIFICATION = 5;

			public const string NOTIFICATION_TRACE_NAME = "NOTIFICATION";

			public const int WARNING = 4;

			public const string WARNING_TRACE_NAME = "WARNING";

			public const int ERROR = 3;

			public const string ERROR_TRACE_NAME = "ERROR";

			public const int CRITICAL = 2;

			public const string CRITICAL_TRACE_NAME = "CRITICAL";

			public const int ALERTS = 1;

			public const string ALERTS_TRACE_NAME = "ALERTS";

			public const int EMERGENCIES = 0;

			public const string EMERGENCIES_TRACE_NAME = "EMERGENCIES";

			/// <summary>
			/// LOWEST_LEVEL and HIGHEST_LEVEL bound the range and equal EMERGENCIES and DEBUGGING,
			/// so a level outside 0 to 7 has no name here.
			/// </summary>
			public const int LOWEST_LEVEL = 0;

			public const int HIGHEST_LEVEL = 7;
		}

		void setDefaultMnemonic(string mnemonic);

		void println(string message);

		void println(string mnemonic, string message);

		bool isEnabled();

		int getType();

		string getSubFacility();

		void println(object obj);

		void println(string mnemonic, object obj);

		string getName();
	}
}
