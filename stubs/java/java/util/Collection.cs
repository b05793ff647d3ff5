// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
namespace java.util
{
	public interface Collection
	{
		int size();

		bool isEmpty();

		/// <summary>Removes one element equal to o; true if there was one.</summary>
		bool remove(object o);

		Iterator iterator();
	}
}
