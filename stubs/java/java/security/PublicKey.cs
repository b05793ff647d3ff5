// Stand-in for the Java class library (java.security), built on .NET: only the members that the project's code calls.
namespace java.security
{
	public interface PublicKey : Key
	{
	}
}
