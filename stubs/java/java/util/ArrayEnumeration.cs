// Stand-in for the Java class library (java.util), built on .NET: the enumeration that Vector and
// Hashtable hand out over a copy of their elements.
namespace java.util
{
	internal sealed class ArrayEnumeration : java.lang.Object, Enumeration
	{
		private readonly object[] items;

		private int next;

		internal ArrayEnumeration(object[] items)
		{
			this.items = items;
		}

		public bool hasMoreElements()
		{
			return next < items.Length;
		}

		public object nextElement()
		{
			if (next >= items.Length)
			{
				throw new NoSuchElementException();
			}
			return items[next++];
		}
	}
}
