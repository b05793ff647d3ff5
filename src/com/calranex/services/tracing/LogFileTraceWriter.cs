/*
 * Writes numbered trace lines to a ring of files in one directory and reuses the lowest file
 * number once maxFiles is reached. The constructor settles the directory, clamps the limits and
 * calls rotate to open file 0. write appends each line, counts its characters and calls rotate
 * past the threshold. Lines reach write either directly from doPrintln or through a queue and a
 * daemon thread, chosen by setLogFileTraceWriteThread. All file state is guarded by this writer's
 * monitor, which doClose briefly gives up so the thread can drain its queue.
 */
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

			internal LogFileTraceWriteThread(LogFileTraceWriter writer) : base("LogFileTraceWriteThread")
			{
				this.writer = writer;
				// As a daemon, the thread does not keep the process alive on its own.
				setDaemon(true);
			}

			protected internal override bool initialize()
			{
				return true;
			}

			protected internal override void traceMessageReceived(object message)
			{
				writer.write((string)message);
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

			/// <summary>
			/// Directories named the base followed by a number.
			/// </summary>
			public bool accept(File dir, string name)
			{
				// With base "run_", the name "run_12" passes when it is a directory, while "run_"
				// and "run_1a" fail.
				if (!name.StartsWith(@base, StringComparison.Ordinal) || name.Length == @base.Length)
				{
					return false;
				}
				for (int i = @base.Length; i < name.Length; i++)
				{
					if (name[i] < '0' || name[i] > '9')
					{
						return false;
					}
				}
				return new File(dir, name).isDirectory();
			}
		}

		/// <summary>
		/// This is the room kept below maxFileSize: a file is rotated once its count reaches
		/// maxFileSize less this value.
		/// </summary>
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

		/// <summary>
		/// doPrintln queues lines only when this flag is true and the thread field is set.
		/// </summary>
		private bool blnUseLogFileTraceWriteThread;

		/// <summary>
		/// Writes numbered files fileNameBase + number + "." + fileNameExtension in the directory
		/// dirNameBase under path (or in path itself when dirNameBase is blank). With useSameDir
		/// false, each writer makes a new directory dirNameBase_N, N one above the highest there.
		/// A file is closed once it reaches maxFileSize less ROLLOVER_THRESHOLD and the next number
		/// is opened; after maxFiles files the numbers start again at 0, so at most maxFiles files
		/// are kept.
		/// </summary>
		public LogFileTraceWriter(int[] traceLevels, string path, string dirNameBase, bool useSameDir, string fileNameBase, string fileNameExtension, int maxFiles, int maxFileSize) : base(traceLevels, "LogFileTraceWriter", "Trace to rotating log files")
		{
			destination = createDestination(path, dirNameBase, !useSameDir);
			fileNamePrefix = isBlankOrNull(fileNameBase) ? DEFAULT_FILE_NAME_BASE : fileNameBase;
			fileNameSuffix = isBlankOrNull(fileNameExtension) ? DEFAULT_FILE_NAME_EXTENSION : fileNameExtension;
			setMaxFiles(maxFiles);
			setMaxFileSize(maxFileSize);
			// Starting one below zero makes the first rotate open file 0.
			curFileNum = -1;
			rotate();
		}

		/// <summary>
		/// With the thread on, lines are queued and written to the file by a thread of their own.
		/// </summary>
		public void setLogFileTraceWriteThread(bool blnUseThread)
		{
			LogFileTraceWriteThread thread = logFileTraceWriteThread;
			if (blnUseThread && thread == null)
			{
				thread = new LogFileTraceWriteThread(this);
				// The thread's monitor is held while it starts, so the wait below sees isRunning
				// become true. The field is set only after that, so doPrintln never queues to a
				// thread that is not yet running.
				global::System.Threading.Monitor.Enter(thread);
				try
				{
					thread.start();
					while (!thread.isRunning())
					{
						global::System.Threading.Monitor.Wait(thread);
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(thread);
				}
				logFileTraceWriteThread = thread;
			}
			blnUseLogFileTraceWriteThread = blnUseThread;
			// The field is cleared and the flag is already false before shutdown, so new lines are
			// written directly while the old thread finishes.
			if (!blnUseThread && thread != null)
			{
				logFileTraceWriteThread = null;
				thread.shutdown();
				thread.join();
			}
		}

		/// <summary>
		/// The first line of every file opened from now on.
		/// </summary>
		public void setHeader(string header)
		{
			this.header = header;
		}

		public void setMaxFiles(int num)
		{
			maxFiles = num < MIN_FILES ? MIN_FILES : num;
			// Numbers are padded to the width of the highest one: 10 files give numbers 0 to 9
			// with one digit, and 11 files give 00 to 10.
			numSuffixDigits = java.lang.String.valueOf(maxFiles - 1).Length;
		}

		public void setMaxFileSize(int size)
		{
			maxFileSize = size < MIN_FILE_SIZE ? MIN_FILE_SIZE : size;
			// The least size, 10240, gives a threshold of 9216 characters.
			thresholdFileSize = maxFileSize - ROLLOVER_THRESHOLD;
		}

		/// <summary>
		/// Closes the current file and opens (emptied) the one with the next number.
		/// </summary>
		private void rotate()
		{
			lock (this)
			{
				prepareRotate();
				// With maxFiles 3 the numbers run 0, 1, 2, 0, and the file that is reopened is
				// truncated, so its older lines are lost.
				curFileNum = (curFileNum + 1) % maxFiles;
				string number = java.lang.String.valueOf(curFileNum);
				while (number.Length < numSuffixDigits)
				{
					number = "0" + number;
				}
				string fileName = destination + File.separator + fileNamePrefix + number + "." + fileNameSuffix;
				curFileSize = 0;
				try
				{
					curFile = new FileOutputStream(fileName);
					curWriter = new PrintWriter(curFile);
					writeHeader();
				}
				catch (IOException ex)
				{
					// If opening fails, curWriter stays null and write returns early for every
					// later line.
					java.lang.System.err.println("LogFileTraceWriter: cannot open " + fileName + ": " + Throwable.instancehelper_getMessage(ex));
				}
			}
		}

		private bool isBlankOrNull(string s)
		{
			return s == null || s.Trim().Length == 0;
		}

		/// <summary>
		/// Makes the directory s if it is missing and returns it.
		/// </summary>
		private string createPath(string s)
		{
			new File(s).mkdirs();
			return s;
		}

		private string createDestination(string tracePath, string dirNameBase, bool mustCreateNewDir)
		{
			string path = isBlankOrNull(tracePath) ? "." : tracePath;
			if (isBlankOrNull(dirNameBase))
			{
				return createPath(path);
			}
			if (!mustCreateNewDir)
			{
				return createPath(path + File.separator + dirNameBase);
			}
			string @base = dirNameBase + DIR_BASE_NAME_NUM_SEPERATOR;
			int next = 1;
			string[] names = new File(path).list(new MySearch(this, @base));
			if (names != null)
			{
				for (int i = 0; i < names.Length; i++)
				{
					// The filter has already made sure the suffix is all digits. For example, with
					// run_1 and run_3 present, next becomes 4 and the result is run_4, and with
					// none present the result is run_1.
					int num = Integer.parseInt(names[i].Substring(@base.Length));
					if (num >= next)
					{
						next = num + 1;
					}
				}
			}
			return createPath(path + File.separator + @base + next);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void writeHeader()
		{
			if (curWriter != null && !isBlankOrNull(header))
			{
				curWriter.println(header);
				curWriter.flush();
				// Size is counted in characters plus one for the line end, the same way write
				// counts lines.
				curFileSize += header.Length + 1;
			}
		}

		/// <summary>
		/// Closes the current file.
		/// </summary>
		private void prepareRotate()
		{
			if (curWriter != null)
			{
				curWriter.close();
				curWriter = null;
				curFile = null;
			}
		}

		/// <summary>
		/// Waits until the writer thread, if any, has written what it holds, then closes the file.
		/// </summary>
		protected internal override void doClose()
		{
			// This runs from close, which already holds this writer's monitor. Monitor.Wait(this,
			// 100) gives that monitor up while it waits, so the thread's write calls, which lock
			// it, can finish the queued lines before the file is closed.
			LogFileTraceWriteThread thread = logFileTraceWriteThread;
			if (thread != null)
			{
				logFileTraceWriteThread = null;
				thread.shutdown();
				while (thread.isAlive())
				{
					global::System.Threading.Monitor.Wait(this, 100);
				}
			}
			lock (this)
			{
				prepareRotate();
			}
		}

		protected internal override void doFlush()
		{
			lock (this)
			{
				if (curWriter != null)
				{
					curWriter.flush();
				}
			}
		}

		protected internal override void doPrintln(string message, int messageNumber)
		{
			string line = messageNumber + ": " + message;
			LogFileTraceWriteThread thread = logFileTraceWriteThread;
			// The number goes into the line here, so a queued line keeps the number it was given
			// when printed.
			if (blnUseLogFileTraceWriteThread && thread != null)
			{
				thread.sendTraceMessage(line);
			}
			else
			{
				write(line);
			}
		}

		/// <summary>
		/// Appends the line to the current file, and rotates once the file has reached its threshold.
		/// </summary>
		private void write(string line)
		{
			lock (this)
			{
				if (curWriter == null)
				{
					return;
				}
				curWriter.println(line);
				curWriter.flush();
				curFileSize += line.Length + 1;
				// With maxFileSize 20000 the threshold is 18976, and the line that brings the
				// count to it or past it is the last one in that file.
				if (curFileSize >= thresholdFileSize)
				{
					rotate();
				}
			}
		}

		public string getFileNameBase()
		{
			return fileNamePrefix;
		}

		public string getFileExtension()
		{
			return fileNameSuffix;
		}

		public int getMaxFiles()
		{
			return maxFiles;
		}

		public int getMaxFileSize()
		{
			return maxFileSize;
		}

		public int getCurrentFile()
		{
			return curFileNum;
		}

		public string getHeader()
		{
			return header;
		}
	}
}
