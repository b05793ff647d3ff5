// Stand-in for the Java class library (java.io), built on .NET: only the members that the project's code calls.
namespace java.io
{
	public partial interface FilenameFilter
	{
		bool accept(File dir, string name);
	}
}
