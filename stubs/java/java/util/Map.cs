// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
namespace java.util
{
	public interface Map
	{
		object get(object key);

		object put(object key, object value);

		object remove(object key);

		bool containsKey(object key);

		bool containsValue(object value);

		/// <summary>The keys, a view: removing one removes its entry.</summary>
		Set keySet();

		/// <summary>The values, a view: removing one removes the first entry holding it.</summary>
		Collection values();
		void clear();
	}
}
