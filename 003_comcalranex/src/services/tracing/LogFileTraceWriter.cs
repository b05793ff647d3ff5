using global::System;
using global::System.Runtime.CompilerServices;
using global::java.io;
using global::java.lang;
using global::java.util;
using Console = global::System.Console;

namespace com.calranex.services.tracing
{
	public sealed class LogFileTraceWriter : BaseTraceWriter
	{
		internal sealed class LogFileTraceWriteThread : TraceMessageThread
		{
			private LogFileTraceWriter writer;

			protected internal override bool initialize()
			{
				return true;
			}

			protected internal override void traceMessageReceived(object message)
			{
			}
		}

		internal sealed class MySearch : java.lang.Object, FilenameFilter
		{
			internal string @base;

			private LogFileTraceWriter writer;

			public MySearch(LogFileTraceWriter writer, string @base)
			{
				this.writer = writer;
				this.@base = @base;
			}

			public bool accept(File dir, string name)
			{
				return true;
			}
		}

		public const int ROLLOVER_THRESHOLD = 1024;

		public const int MIN_FILES = 2;

		public const int MIN_FILE_SIZE = 10240;

		public const char DIR_BASE_NAME_NUM_SEPERATOR = '_';

		public const string DEFAULT_FILE_NAME_BASE = "trace";

		public const string DEFAULT_FILE_NAME_EXTENSION = "log";

		private string destination;

		private int maxFiles;

		private int maxFileSize;

		private int thresholdFileSize;

		private int numSuffixDigits;

		private int curFileNum;

		private FileOutputStream curFile;

		private PrintWriter curWriter;

		private int curFileSize;

		private string fileNamePrefix;

		private string fileNameSuffix;

		private Properties indexProperty;

		private string header;

		private LogFileTraceWriteThread logFileTraceWriteThread;

		private bool blnUseLogFileTraceWriteThread;

		public void setLogFileTraceWriteThread(bool blnUseThread)
		{
		}

		public void setHeader(string header)
		{
		}

		public void setMaxFiles(int num)
		{
		}

		public void setMaxFileSize(int size)
		{
		}

		private void rotate()
		{
		}

		private bool isBlankOrNull(string s)
		{
			return true;
		}

		private string createPath(string s)
		{
			return null;
		}

		private string createDestination(string targetFileNameOriginal, string currentTargetDirNameBase, bool mustCreateNewDir)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void writeHeader()
		{
		}

		private void prepareRotate()
		{
		}

		protected internal override void doClose()
		{
		}

		protected internal override void doFlush()
		{
		}

		protected internal override void doPrintln(string message, int messageNumber)
		{
		}

		public string getFileNameBase()
		{
			return null;
		}

		public string getFileExtension()
		{
			return null;
		}

		public int getMaxFiles()
		{
			return 0;
		}

		public int getMaxFileSize()
		{
			return 0;
		}

		public int getCurrentFile()
		{
			return 0;
		}

		public string getHeader()
		{
			return null;
		}
	}
}
