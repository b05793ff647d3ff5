/*
 * Exercises the trace services: the CTI module driven by jtapi.ini, writers filtered by level that
 * number their lines, conditional traces, rolling log files, the trace queue and message thread,
 * and syslog over UDP. Sink captures what an OutputStreamTraceWriter writes, Recorder collects
 * what a TraceMessageThread delivers, and tests that write files use a fresh temp directory and
 * delete it at the end.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using com.calranex.cti.util;
using com.calranex.services.tracing;
using com.calranex.services.tracing.implementation;
using Xunit;

namespace Calranex.Tests
{
	[Collection("console")]
	public class TracingTests
	{
		/// <summary>
		/// Each byte becomes one char, so only ASCII output reads back as written.
		/// </summary>
		private sealed class Sink : java.io.OutputStream
		{
			internal readonly StringBuilder text = new StringBuilder();

			public override void write(int b)
			{
				text.Append((char)b);
			}
		}

		/// <summary>
		/// An empty subclass; its traces carry the tag Probe, as the expected output below shows.
		/// </summary>
		private sealed class ProbeTraceModule : TraceModuleImpl
		{
		}

		private sealed class Recorder : TraceMessageThread
		{
			internal readonly java.util.ArrayList received = new java.util.ArrayList();

			internal Recorder() : base("Recorder")
			{
				setDaemon(true);
			}

			protected override void traceMessageReceived(object message)
			{
				lock (received)
				{
					received.add(message);
					// PulseAll wakes waitFor so it rechecks the count.
					System.Threading.Monitor.PulseAll(received);
				}
			}

			internal void waitFor(int count)
			{
				lock (received)
				{
					while (received.size() < count)
					{
						// Each wait gives up after 5 s, failing the test instead of hanging it.
						Assert.True(System.Threading.Monitor.Wait(received, 5000));
					}
				}
			}
		}

		private static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "jtapi-trace-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void CtiTraceModuleWritesWhatJtapiIniSelects()
		{
			string dir = TempDir();
			string saved = Directory.GetCurrentDirectory();
			// jtapi.ini is written to the current directory, so the test moves there and restores
			// the old directory before deleting the new one.
			Directory.SetCurrentDirectory(dir);
			try
			{
				File.WriteAllText("jtapi.ini", "UseJavaConsoleTrace=true\nUseFileTrace=true\nTracePath=" + dir + "\nTraceDirectory=traces\nFileNameBase=jt\n"
					+ "Traces=WARNING;DEBUG\nDebugging=CTI_DEBUGGING;CTIIMPL_DEBUGGING\n");
				CTITraceModule module = new CTITraceModule();
				module.setTraceSettings(module.getCtiClientProperties());
				Assert.True(module.ctiDebugTraceEnabled());
				string console = VersionToolTests.Run(() =>
				{
					module.errorTrace("boom");
					module.ctiDebugTrace("cti");
					module.ctiImplDebugTrace("impl");
					module.miscDebugTrace("misc");
				});
				// misc is absent because its debugging is not in the Debugging list; lines are
				// numbered from 0 across all kinds of trace.
				Assert.Equal("0: CTI: boom\n1: CTI:CTI cti\n2: CTI:CTIIMPL impl\n", console);
				// The file writer under TracePath/TraceDirectory, named FileNameBase plus 0, gets
				// the same lines as the console.
				Assert.Equal(console, File.ReadAllText(Path.Combine(dir, "traces", "jt0.log")));

				File.WriteAllText("jtapi.ini", "UseJavaConsoleTrace=true\nTraces=WARNING\n");
				module.setTraceSettings(new com.calranex.cti.client.CtiClientProperties());
				Assert.False(module.ctiDebugTraceEnabled());
				// With only WARNING and no debugging, ctiDebugTrace prints nothing, and the new
				// writer numbers from 0 again.
				Assert.Equal("0: CTI: boom\n", VersionToolTests.Run(() => { module.ctiDebugTrace("cti"); module.errorTrace("boom"); }));
				module.getTraceWriterManager().removeAllTraceWriters();
			}
			finally
			{
				Directory.SetCurrentDirectory(saved);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void WritersTakeOnlyTheirLevelsAndNumberWhatTheyWrite()
		{
			Sink sink = new Sink();
			// Only ERROR and DEBUGGING, levels 3 and 7 in the output, pass; the counter counts
			// written lines only.
			OutputStreamTraceWriter writer = new OutputStreamTraceWriter(sink, new[] { Trace.__Fields.ERROR, Trace.__Fields.DEBUGGING });
			for (int level = Trace.__Fields.LOWEST_LEVEL; level <= Trace.__Fields.HIGHEST_LEVEL; level++)
			{
				writer.println("level " + level, level);
			}
			writer.flush();
			Assert.Equal("0: level 3\n1: level 7\n", sink.text.ToString());
			Assert.Equal(new[] { 3, 7 }, writer.getTraceLevels());
			// setTraceLevels replaces the levels, so ERROR is now dropped and the warning
			// continues the count at 2.
			writer.setTraceLevels(new[] { Trace.__Fields.WARNING });
			writer.println("error", Trace.__Fields.ERROR);
			writer.println("warning", Trace.__Fields.WARNING);
			writer.close();
			// After close the writer writes nothing more.
			writer.println("after close", Trace.__Fields.WARNING);
			Assert.Equal("0: level 3\n1: level 7\n2: warning\n", sink.text.ToString());
		}

		[Fact]
		public void ConditionalTracesPrintWhenEnabledOrWhenTheManagerTraces()
		{
			Sink sink = new Sink();
			TraceModuleImpl module = new ProbeTraceModule();
			module.getTraceWriterManager().addTraceWriter(new OutputStreamTraceWriter(sink, new[] { Trace.__Fields.DEBUGGING }));
			ConditionalTrace trace = module.getTraceManager().getConditionalTrace("SUB", Trace.__Fields.DEBUGGING);
			ConditionalTrace error = module.getTraceManager().getConditionalTrace(null, Trace.__Fields.ERROR);
			trace.println("off");
			trace.enable();
			// The two-argument form writes the prefix and the text joined by a bar.
			trace.println("MN", "on");
			error.enable();
			// An enabled trace still prints only through writers taking its level; this writer
			// takes DEBUGGING alone.
			error.println("not a level of the writer");
			trace.disable();
			trace.println("off again");
			// The manager's tracing switch overrides the disable: isEnabled turns true and the
			// line prints.
			module.getTraceManager().setTracingEnabled(true);
			Assert.True(trace.isEnabled());
			trace.println("manager");
			module.getTraceWriterManager().removeAllTraceWriters();
			Assert.Equal("0: Probe:SUB MN|on\n1: Probe:SUB manager\n", sink.text.ToString());
		}

		[Fact]
		public void LogFilesRollOverAndKeepAtMostTheirNumber()
		{
			string dir = TempDir();
			try
			{
				string line = new string('x', 200);
				// Max files 1 and max size 0 lie below the minimums and are raised to MIN_FILES
				// and MIN_FILE_SIZE; the files go into run_1.
				LogFileTraceWriter first = new LogFileTraceWriter(new[] { Trace.__Fields.INFORMATIONAL }, dir, "run", false, "t", "txt", 1, 0);
				Assert.Equal(LogFileTraceWriter.MIN_FILES, first.getMaxFiles());
				Assert.Equal(LogFileTraceWriter.MIN_FILE_SIZE, first.getMaxFileSize());
				first.setHeader("HEADER");
				for (int i = 0; i < 120; i++)
				{
					first.println(line, Trace.__Fields.INFORMATIONAL);
				}
				first.close();
				string[] files = Directory.GetFiles(Path.Combine(dir, "run_1"));
				Assert.Equal(2, files.Length);
				foreach (string file in files)
				{
					Assert.True(new FileInfo(file).Length <= LogFileTraceWriter.MIN_FILE_SIZE);
				}
				// About 45 lines of 205 bytes fill a file: t0, t1, then t0 again, which now holds the
				// last lines after the header set for files opened later.
				string last = File.ReadAllText(Path.Combine(dir, "run_1", "t0.txt"));
				Assert.StartsWith("HEADER\n", last);
				Assert.StartsWith("HEADER\n", File.ReadAllText(Path.Combine(dir, "run_1", "t1.txt")));
				Assert.EndsWith("119: " + line + "\n", last);
				Assert.Equal(0, first.getCurrentFile());

				// Null name and extension give trace and log with two-digit numbers, and this
				// writer's files go into run_2.
				LogFileTraceWriter second = new LogFileTraceWriter(new[] { Trace.__Fields.INFORMATIONAL }, dir, "run", false, null, null, 12, 20000);
				// Lines go through a writer thread; after close every line, the last included, is
				// in the files.
				second.setLogFileTraceWriteThread(true);
				for (int i = 0; i < 300; i++)
				{
					second.println(line, Trace.__Fields.INFORMATIONAL);
				}
				second.close();
				// About 61,700 bytes of lines at 20,000 bytes a file fill four files, under the 12
				// allowed; GetFiles returns no set order, hence the ordinal sort.
				Assert.Equal(new[] { "trace00.log", "trace01.log", "trace02.log", "trace03.log" }, Array.ConvertAll(Directory.GetFiles(Path.Combine(dir, "run_2")), Path.GetFileName).SortOrdinal());
				Assert.EndsWith("299: " + line + "\n", File.ReadAllText(Path.Combine(dir, "run_2", "trace03.log")));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void QueuePeekKeepsTheItemsAndTheWakeupComesWithEachBatch()
		{
			TraceBlockingQueue queue = new TraceBlockingQueue(8);
			queue.put("a");
			queue.put("b");
			queue.put("c");
			// peek returns the head without removing it.
			Assert.Equal("a", queue.peek());
			Assert.Equal(3, queue.size());
			Assert.Equal(new object[] { "a", "b", "c" }, queue.takeAll());

			Recorder thread = new Recorder();
			// With periodic wakeup on, each message arrives after a TimerEvent, so two sends give
			// four items.
			thread.setPeriodicWakeupEnabled(true);
			thread.start();
			// The messages are sent only once the thread runs, waiting at most 5 s.
			for (int i = 0; i < 500 && !thread.isRunning(); i++)
			{
				System.Threading.Thread.Sleep(10);
			}
			thread.sendTraceMessage("first");
			thread.waitFor(2);
			thread.sendTraceMessage("second");
			thread.waitFor(4);
			thread.shutdown();
			Assert.True(thread.getPeriodicWakeupEnabled());
			Assert.IsType<TimerEvent>(thread.received.get(0));
			Assert.Equal("first", thread.received.get(1));
			Assert.IsType<TimerEvent>(thread.received.get(2));
			Assert.Equal("second", thread.received.get(3));
		}

		[Fact]
		public void SyslogSendsOneDatagramALine()
		{
			using (UdpClient collector = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				// The timeout makes a lost datagram fail the test instead of blocking it.
				collector.Client.ReceiveTimeout = 5000;
				int port = ((IPEndPoint)collector.Client.LocalEndPoint).Port;
				// Only WARNING passes, so skipped is neither sent nor counted and the sent lines
				// are numbered 0 and 1.
				SyslogTraceWriter writer = new SyslogTraceWriter("127.0.0.1", port, new[] { Trace.__Fields.WARNING });
				writer.println("skipped", Trace.__Fields.DEBUGGING);
				writer.println("first", Trace.__Fields.WARNING);
				writer.println("sécond", Trace.__Fields.WARNING);
				writer.close();
				IPEndPoint from = null;
				java.net.InetAddress local = java.net.InetAddress.getLocalHost();
				string host = local.getHostName() + "/" + local.getHostAddress();
				Assert.Equal("0: " + host + ": first", Encoding.UTF8.GetString(collector.Receive(ref from)));
				// Each line arrives as one UTF-8 datagram, prefixed with its number and the local
				// host's name and address.
				Assert.Equal("1: " + host + ": sécond", Encoding.UTF8.GetString(collector.Receive(ref from)));
			}
		}
	}

	internal static class Sorted
	{
		internal static string[] SortOrdinal(this string[] names)
		{
			// Sorts in place and returns the same array, so it can be used inside an expression.
			Array.Sort(names, StringComparer.Ordinal);
			return names;
		}
	}
}
