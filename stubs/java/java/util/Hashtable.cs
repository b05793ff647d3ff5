// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
using System.Collections.Generic;

namespace java.util
{
	/// <summary>A synchronized map over a .NET dictionary; keys are compared by equals/hashCode.
	/// keys() walks a copy taken when it is called.</summary>
	public partial class Hashtable : java.lang.Object
	{
		private readonly Dictionary<object, object> entries = new Dictionary<object, object>();

		public Hashtable()
		{
		}

		public Hashtable(int initialCapacity)
		{
			entries = new Dictionary<object, object>(initialCapacity);
		}

		public virtual object put(object key, object value)
		{
			if (key == null || value == null)
			{
				throw new java.lang.NullPointerException();
			}
			lock (entries)
			{
				entries.TryGetValue(key, out object old);
				entries[key] = value;
				return old;
			}
		}

		public virtual object get(object key)
		{
			lock (entries)
			{
				return entries.TryGetValue(key, out object value) ? value : null;
			}
		}

		public virtual object remove(object key)
		{
			lock (entries)
			{
				if (!entries.TryGetValue(key, out object value))
				{
					return null;
				}
				entries.Remove(key);
				return value;
			}
		}

		public virtual void clear()
		{
			lock (entries)
			{
				entries.Clear();
			}
		}

		public virtual int size()
		{
			lock (entries)
			{
				return entries.Count;
			}
		}

		public virtual bool isEmpty()
		{
			return size() == 0;
		}

		/// <summary>The values, from a copy taken when it is called.</summary>
		public virtual Enumeration elements()
		{
			lock (entries)
			{
				return new ArrayEnumeration(new List<object>(entries.Values).ToArray());
			}
		}

		public virtual Enumeration keys()
		{
			lock (entries)
			{
				return new ArrayEnumeration(new List<object>(entries.Keys).ToArray());
			}
		}

		private sealed class ArrayEnumeration : java.lang.Object, Enumeration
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
}
