// Stand-in for the Java class library (java.security), built on .NET: only the members that the project's code calls.
namespace java.security
{
	/// <summary>A source of random numbers; the TLS and key classes use .NET's own.</summary>
	public partial class SecureRandom : java.lang.Object
	{
	}
}
