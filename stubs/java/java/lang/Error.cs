// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	/// <summary>A failure of the runtime rather than of the program's operation.</summary>
	[global::System.Serializable]
	public partial class Error : Throwable
	{
		public Error()
		{
		}
	}
}
