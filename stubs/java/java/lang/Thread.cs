// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	/// <summary>A Java thread on a .NET thread: run() is the body, or the Runnable's run().</summary>
	public partial class Thread : Object, Runnable
	{
		[global::System.ThreadStatic]
		private static Thread current;

		private readonly Runnable target;
		private global::System.Threading.Thread thread;
		private string name;
		private bool daemon;
		private volatile bool interruptFlag;
		private global::System.Threading.ThreadPriority priority = global::System.Threading.ThreadPriority.Normal;

		public Thread() : this(null, null)
		{
		}

		public Thread(string name) : this(null, name)
		{
		}

		public Thread(Runnable target) : this(target, null)
		{
		}

		public Thread(Runnable target, string name)
		{
			this.target = target;
			// The first unnamed thread here is Thread-1, because Increment returns the new count;
			// Java numbers from Thread-0.
			this.name = name ?? "Thread-" + global::System.Threading.Interlocked.Increment(ref count);
		}

		private static int count;

		public virtual void run()
		{
			target?.run();
		}

		public virtual void start()
		{
			lock (this)
			{
				if (thread != null)
				{
					// On a second start Java throws IllegalThreadStateException; this stub throws
					// IllegalStateException instead.
					throw new IllegalStateException("Thread already started");
				}
				thread = new global::System.Threading.Thread(() =>
				{
					current = this;
					try
					{
						run();
					}
					catch (global::System.Exception e) when (!(e is global::System.Threading.ThreadAbortException))
					{
						// Only the exception's toString is printed, where Java's default handler
						// prints the full stack trace.
						System.err.println(new StringBuffer().append("Exception in thread \"").append(name).append("\" ").append(Throwable.instancehelper_toString(e)).toString());
					}
				});
				thread.IsBackground = daemon;
				thread.Priority = priority;
				thread.Name = name;
				thread.Start();
			}
		}

		public static Thread currentThread()
		{
			return current ?? (current = new Thread(global::System.Threading.Thread.CurrentThread.Name ?? "main") { thread = global::System.Threading.Thread.CurrentThread });
		}

		public static void sleep(long millis)
		{
			Thread self = currentThread();
			try
			{
				if (self.interruptFlag)
				{
					throw new global::System.Threading.ThreadInterruptedException();
				}
				global::System.Threading.Thread.Sleep(global::System.TimeSpan.FromMilliseconds(millis));
			}
			catch (global::System.Threading.ThreadInterruptedException)
			{
				self.interruptFlag = false;
				throw new InterruptedException("sleep interrupted");
			}
		}

		public virtual void interrupt()
		{
			interruptFlag = true;
			thread?.Interrupt();
		}

		public static bool interrupted()
		{
			Thread self = currentThread();
			bool was = self.interruptFlag;
			self.interruptFlag = false;
			return was;
		}

		public virtual bool isInterrupted()
		{
			return interruptFlag;
		}

		public virtual bool isAlive()
		{
			return thread != null && thread.IsAlive;
		}

		public virtual void join()
		{
			thread?.Join();
		}

		public virtual void join(long millis)
		{
			thread?.Join(global::System.TimeSpan.FromMilliseconds(millis));
		}

		/// <summary>Java priorities 1 to 10 (5 normal) on the .NET scale of five.</summary>
		public void setPriority(int newPriority)
		{
			// Values outside 1 to 10 are mapped onto the five .NET levels, where Java refuses them
			// with IllegalArgumentException.
			priority = newPriority < 3 ? global::System.Threading.ThreadPriority.Lowest
				: newPriority < 5 ? global::System.Threading.ThreadPriority.BelowNormal
				: newPriority == 5 ? global::System.Threading.ThreadPriority.Normal
				: newPriority < 8 ? global::System.Threading.ThreadPriority.AboveNormal
				: global::System.Threading.ThreadPriority.Highest;
			if (thread != null)
			{
				thread.Priority = priority;
			}
		}

		public virtual void setDaemon(bool on)
		{
			daemon = on;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}
	}
}
