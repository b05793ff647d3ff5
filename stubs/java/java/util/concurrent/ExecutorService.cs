// Stand-in for the Java class library (java.util.concurrent), built on .NET: only the members that the project's code calls.
namespace java.util.concurrent
{
	public interface ExecutorService
	{
		/// <summary>Runs the command some time later on the executor's thread.</summary>
		void execute(java.lang.Runnable command);

		/// <summary>Accepts no more commands; those already given still run.</summary>
		void shutdown();
	}
}
