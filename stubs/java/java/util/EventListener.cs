// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
namespace java.util
{
	/// <summary>The marker every listener interface extends.</summary>
	public interface EventListener
	{
	}
}
