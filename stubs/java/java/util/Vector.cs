// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
using System.Collections.Generic;

namespace java.util
{
	/// <summary>A synchronized growable list; elements() enumerates a snapshot.</summary>
	public partial class Vector : java.lang.Object
	{
		private readonly List<object> items = new List<object>();

		public Vector()
		{
		}

		public virtual void addElement(object obj)
		{
			lock (items)
			{
				items.Add(obj);
			}
		}

		public virtual object elementAt(int index)
		{
			lock (items)
			{
				if (index < 0 || index >= items.Count)
				{
					throw new java.lang.ArrayIndexOutOfBoundsException(index + " >= " + items.Count);
				}
				return items[index];
			}
		}

		public virtual int size()
		{
			lock (items)
			{
				return items.Count;
			}
		}

		public virtual void copyInto(object[] anArray)
		{
			lock (items)
			{
				items.CopyTo(anArray);
			}
		}

		public virtual Enumeration elements()
		{
			object[] copy;
			lock (items)
			{
				copy = items.ToArray();
			}
			return new ArrayEnumeration(copy);
		}
	}
}
