// Stand-in for the Java class library (java.security), built on .NET: only the members that the project's code calls.
namespace java.security
{
	/// <summary>A failure of a cryptographic operation; the stand-in throws this one for all of them.</summary>
	public partial class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException(string message, global::System.Exception cause) : base(message, cause)
		{
		}
	}
}
