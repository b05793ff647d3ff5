// Stand-in for the Java class library (java.lang), built on .NET: only the members that the project's code calls.
namespace java.lang
{
	/// <summary>Decides whether the process may exit; this one always allows it.</summary>
	public partial class SecurityManager : Object
	{
		public virtual void checkExit(int status)
		{
		}
	}
}
