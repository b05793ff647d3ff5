// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	[global::System.Serializable]
	public partial class SecurityException : RuntimeException
	{
		public SecurityException(string message) : base(message)
		{
		}
	}
}
