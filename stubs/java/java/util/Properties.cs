// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
namespace java.util
{
	public partial class Properties : Hashtable
	{
		/// <summary>The value of key, or null.</summary>
		public virtual string getProperty(string key)
		{
			return get(key) as string;
		}
	}
}
