// Stand-in for the Java class library (java.util.concurrent), built on .NET: only the members that the project's code calls.
namespace java.util.concurrent
{
	/// <summary>A map safe for concurrent use; its iterators are weakly consistent (see AbstractMap).</summary>
	public partial class ConcurrentHashMap : AbstractMap
	{
		public ConcurrentHashMap()
		{
		}
	}
}
