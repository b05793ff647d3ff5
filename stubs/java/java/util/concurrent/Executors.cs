// Stand-in for the Java class library (java.util.concurrent), built on .NET: only the members that the project's code calls.
namespace java.util.concurrent
{
	public partial class Executors : java.lang.Object
	{
		/// <summary>An executor running its commands one after another on one (non-daemon) thread,
		/// which ends once the executor is shut down and its commands are done.</summary>
		public static ExecutorService newSingleThreadExecutor()
		{
			return new SingleThreadExecutor();
		}

		private sealed class SingleThreadExecutor : java.lang.Object, ExecutorService, java.lang.Runnable
		{
			private readonly global::System.Collections.Generic.Queue<java.lang.Runnable> commands = new global::System.Collections.Generic.Queue<java.lang.Runnable>();
			private java.lang.Thread worker;
			private bool isShutdown;

			public void execute(java.lang.Runnable command)
			{
				lock (commands)
				{
					commands.Enqueue(command);
					if (worker == null)
					{
						worker = new java.lang.Thread(this);
						worker.start();
					}
					global::System.Threading.Monitor.PulseAll(commands);
				}
			}

			public void shutdown()
			{
				lock (commands)
				{
					isShutdown = true;
					global::System.Threading.Monitor.PulseAll(commands);
				}
			}

			public void run()
			{
				while (true)
				{
					java.lang.Runnable command;
					lock (commands)
					{
						while (commands.Count == 0 && !isShutdown)
						{
							global::System.Threading.Monitor.Wait(commands);
						}
						if (commands.Count == 0)
						{
							return;
						}
						command = commands.Dequeue();
					}
					command.run();
				}
			}
		}
	}
}
