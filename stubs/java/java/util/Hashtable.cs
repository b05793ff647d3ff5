// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
using System.Collections.Generic;

namespace java.util
{
	/// <summary>A synchronized map (see AbstractMap) that takes no null key or value; elements() and
	/// keys() walk a copy taken when they are called.</summary>
	public partial class Hashtable : AbstractMap
	{
		public Hashtable()
		{
		}

		public Hashtable(int initialCapacity) : base(initialCapacity)
		{
		}

		public override object put(object key, object value)
		{
			if (key == null || value == null)
			{
				throw new java.lang.NullPointerException();
			}
			return base.put(key, value);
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

		/// <summary>Whether a key maps to the value.</summary>
		public virtual bool contains(object value)
		{
			return containsValue(value);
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
	}
}
