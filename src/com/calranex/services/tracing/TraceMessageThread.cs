/*
 * Runs a dedicated consumer thread. Any thread hands it trace messages through sendTraceMessage,
 * which buffers them in a TraceBlockingQueue, and the thread passes each one to the subclass's
 * traceMessageReceived in arrival order. run sets the running flag, calls initialize, then loops,
 * draining the whole queue each pass, until shutdown has cleared running and the queue is empty.
 * shutdown enqueues a token to wake the loop. run then waits on that token for as long as it
 * reports suspended, and finally calls the shutdownComplete and uninitialize hooks. Messages sent
 * before run starts or after shutdown are dropped.
 */
using com.calranex.cti.util;
using java.lang;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace com.calranex.services.tracing
{
	public abstract class TraceMessageThread : global::java.lang.Thread
	{
		public const int DEFAULT_STATISTICS_REPORTING_INTERVAL = 100;

		/// <summary>
		/// Marker put on the queue by shutdown to wake the consumer; deliverAll skips it so
		/// subclasses never receive it, and run waits on its monitor before the final hooks.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::com.calranex.cti.util.Token shutdownToken;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private TraceBlockingQueue queue;

		private bool running;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string name;

		/// <summary>
		/// When true, an exception from traceMessageReceived is printed and delivery continues.
		/// When false, the batch stops and the thread interrupts itself.
		/// </summary>
		private bool catchExceptions;

		private bool batchMessages;

		private bool periodicWakeup;

		private long periodicWakeupInterval;

		private string periodicWakeupDescription;

		private bool collectStatistics;

		/// <summary>
		/// Number of loop passes between statisticsGathered reports; defaults to 100.
		/// </summary>
		private int statisticsReportingInterval;

		/// <summary>
		/// Loop passes counted since the last report; reset when statistics are enabled or after
		/// each report.
		/// </summary>
		private int currentIteration;

		protected internal abstract void traceMessageReceived(object obj);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return "(" + this.name + ")";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void shutdownComplete()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void shutdownCompletePending()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool initialize()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool isRunning()
		{
			return this.running;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getBatchMessages()
		{
			return this.batchMessages;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void statisticsGathered(int maxQueueDepth)
		{
		}

		/// <summary>
		/// Delivers one drained batch. With periodic wakeup enabled, a TimerEvent carrying the
		/// interval and description is delivered first. Items are then passed on in order until one
		/// fails; the rest of that batch is not delivered, and the thread's interrupt status is
		/// set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			156,
			107,
			108,
			103,
			106,
			99,
			102,
			104,
			104,
			231,
			58,
			230,
			74,
			98,
			104,
			99,
			103,
			105,
			104,
			201
		})]
		private void deliverAll(object batch)
		{
			object[] array = (object[])batch;
			if (this.periodicWakeup)
			{
				this.traceMessageReceived(new TimerEvent(this.periodicWakeupInterval, this.periodicWakeupDescription));
			}
			global::System.Exception ex = null;
			// A null batch is tolerated and delivers nothing beyond the optional TimerEvent.
			if (array != null)
			{
				for (int i = 0; i < array.Length && ex == null; i++)
				{
					if (array[i] != this.shutdownToken)
					{
						ex = this.deliver(array[i]);
					}
				}
			}
			if (ex != null)
			{
				base.interrupt();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setBatchMessages(bool enabled)
		{
			if (enabled != this.batchMessages)
			{
				this.batchMessages = enabled;
				Token token = this.shutdownToken;
				if (token != null)
				{
					token.resume();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void uninitialize()
		{
		}

		/// <summary>
		/// Returns null on success or after a caught-and-printed failure. It returns the exception
		/// only when catchExceptions is false, which is deliverAll's signal to stop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			188,
			136,
			217,
			226,
			61,
			129,
			162,
			135
		})]
		private global::System.Exception deliver(object message)
		{
			global::System.Exception ex = null;
			try
			{
				this.traceMessageReceived(message);
			}
			catch (global::System.Exception e)
			{
				if (this.catchExceptions)
				{
					global::java.lang.Throwable.instancehelper_printStackTrace(e);
				}
				else
				{
					ex = e;
				}
			}
			return ex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			175,
			232,
			47,
			139,
			135,
			103,
			103,
			103,
			104,
			107,
			103,
			104,
			231,
			71,
			103,
			108,
			103,
			139
		})]
		public TraceMessageThread(string name) : base(name)
		{
			this.name = name;
			this.queue = new TraceBlockingQueue();
			// Built after name is assigned, because the description concatenates this, and
			// toString reads name.
			this.shutdownToken = new Token(false, "Shutdown Token for TraceLogger thread " + this);
			this.statisticsReportingInterval = TraceMessageThread.DEFAULT_STATISTICS_REPORTING_INTERVAL;
		}

		/// <summary>
		/// Acts only while running. Clearing running first makes sendTraceMessage reject new
		/// messages, and the token wakes the consumer even if the queue was empty. An
		/// InterruptedException from put is swallowed, in which case the token is not queued.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			184,
			176,
			109,
			103,
			102,
			181,
			173,
			177,
			2,
			225,
			69,
			168,
			198
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void shutdown()
		{
			if (this.isRunning())
			{
				Token token = this.shutdownToken;
				global::System.Threading.Monitor.Enter(token);
				try
				{
					this.running = false;
					this.queue.put(token);
				}
				catch (global::java.lang.InterruptedException)
				{
				}
				finally
				{
					global::System.Threading.Monitor.Exit(token);
				}
			}
		}

		/// <summary>
		/// Drops the message silently when the thread is not running; otherwise put blocks the
		/// caller while the queue is full.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			21,
			109,
			168,
			180,
			16,
			225,
			70,
			117
		})]
		public void sendTraceMessage(object myTraceMessage)
		{
			if (this.isRunning())
			{
				try
				{
					this.queue.put(myTraceMessage);
				}
				catch (global::java.lang.InterruptedException)
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setPeriodicWakeupEnabled(bool enabled)
		{
			this.periodicWakeup = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getPeriodicWakeupEnabled()
		{
			return this.periodicWakeup;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			53,
			103,
			127,
			17
		})]
		public void setPeriodicWakeupInterval(long interval)
		{
			this.periodicWakeupInterval = interval;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long getPeriodicWakeupInterval()
		{
			return this.periodicWakeupInterval;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setCatchExceptions(bool enabled)
		{
			this.catchExceptions = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCatchExceptions()
		{
			return this.catchExceptions;
		}

		/// <summary>
		/// Also forwards the flag to the queue, and run applies it again when the thread starts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setCollectStatistics(bool enabled)
		{
			this.collectStatistics = enabled;
			if (this.collectStatistics)
			{
				this.currentIteration = 0;
			}
			if (this.queue != null)
			{
				this.queue.setCollectStatistics(enabled);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool getCollectStatistics()
		{
			return this.collectStatistics;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setStatisticsReportingInterval(int interval)
		{
			this.statisticsReportingInterval = interval;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getStatisticsReportingInterval()
		{
			return this.statisticsReportingInterval;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			76,
			238,
			160,
			66,
			239,
			1,
			107,
			130,
			136,
			104,
			148,
			178,
			163,
			203,
			159,
			2,
			165,
			104,
			142,
			191,
			3,
			104,
			123,
			113,
			103,
			251,
			74,
			239,
			84,
			byte.MaxValue,
			5,
			37,
			161,
			101,
			129,
			130,
			103,
			238,
			82,
			244,
			50,
			103,
			109,
			100,
			214,
			238,
			71,
			241,
			55,
			225,
			69,
			102,
			164,
			238,
			60,
			208,
			72,
			103,
			162
		})]
		public sealed override void run()
		{
			global::System.Threading.Monitor.Enter(this);
			try
			{
				// 5 is java.lang.Thread's normal priority.
				base.setPriority(5);
				this.running = true;
				if (this.queue != null)
				{
					this.queue.setCollectStatistics(this.collectStatistics);
				}
				// Wakes any thread waiting on this thread object for it to become running.
				global::System.Threading.Monitor.PulseAll(this);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
			if (!this.initialize())
			{
				// A failed initialize ends the thread at once, without running the loop or any
				// shutdown hooks.
				this.running = false;
				global::System.Threading.Monitor.Enter(this);
				try
				{
					global::System.Threading.Monitor.PulseAll(this);
				}
				finally
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
			else
			{
				try
				{
					bool done = false;
					while (!done)
					{
						// takeAll blocks until something is queued, so the loop sleeps while idle;
						// the shutdown token is what wakes it for the final pass.
						this.deliverAll(this.queue.takeAll());
						// Example: with interval 100, a report is made after every 100th pass with
						// the queue's deepest fill since the last reset, and then both counts
						// restart.
						if (this.collectStatistics && ++this.currentIteration >= this.statisticsReportingInterval)
						{
							this.statisticsGathered(this.queue.getMaxLength());
							this.queue.resetStatistics();
							this.currentIteration = 0;
						}
						global::System.Threading.Monitor.Enter(this);
						try
						{
							// The loop exits only once running is cleared and everything queued
							// before shutdown has been delivered.
							if (!this.running && this.queue.size() == 0)
							{
								done = true;
							}
						}
						finally
						{
							global::System.Threading.Monitor.Exit(this);
						}
					}
				}
				finally
				{
					// Thread.interrupted reads and clears any pending interrupt, and the check
					// that follows may set it again.
					if (Thread.interrupted())
					{
						global::System.Threading.Monitor.Enter(this);
						try
						{
							if (this.running || this.queue.getMaxLength() > -1)
							{
								base.interrupt();
							}
						}
						finally
						{
							global::System.Threading.Monitor.Exit(this);
						}
					}
					Token token = this.shutdownToken;
					bool firstWait = true;
					global::System.Threading.Monitor.Enter(token);
					try
					{
						// shutdownCompletePending runs once, before the first wait, and only if
						// the token is suspended; interrupts during the wait are ignored and the
						// condition is re-checked.
						while (token.isSuspended())
						{
							try
							{
								if (firstWait)
								{
									this.shutdownCompletePending();
									firstWait = false;
								}
								global::System.Threading.Monitor.Wait(token);
							}
							catch (global::System.Threading.ThreadInterruptedException)
							{
							}
						}
					}
					finally
					{
						global::System.Threading.Monitor.Exit(token);
					}
					try
					{
						// uninitialize runs even if shutdownComplete throws.
						this.shutdownComplete();
					}
					finally
					{
						this.uninitialize();
					}
				}
			}
		}
	}
}
