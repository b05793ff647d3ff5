// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
using System.Collections.Generic;

namespace java.util
{
	/// <summary>A map over a .NET dictionary (keys compared by equals/hashCode). Every call locks the map,
	/// and iterators walk a copy taken when they are made, so changing the map while iterating is allowed.</summary>
	public abstract partial class AbstractMap : java.lang.Object, Map
	{
		internal readonly Dictionary<object, object> entries;

		protected AbstractMap()
		{
			entries = new Dictionary<object, object>();
		}

		protected AbstractMap(int initialCapacity)
		{
			entries = new Dictionary<object, object>(initialCapacity);
		}

		public virtual object get(object key)
		{
			lock (entries)
			{
				return entries.TryGetValue(key, out object value) ? value : null;
			}
		}

		public virtual object put(object key, object value)
		{
			lock (entries)
			{
				entries.TryGetValue(key, out object old);
				entries[key] = value;
				return old;
			}
		}

		public virtual object remove(object key)
		{
			lock (entries)
			{
				if (entries.TryGetValue(key, out object old))
				{
					entries.Remove(key);
				}
				return old;
			}
		}

		public virtual bool containsKey(object key)
		{
			lock (entries)
			{
				return entries.ContainsKey(key);
			}
		}

		public virtual bool containsValue(object value)
		{
			lock (entries)
			{
				return entries.ContainsValue(value);
			}
		}

		public virtual void clear()
		{
			lock (entries)
			{
				entries.Clear();
			}
		}

		public virtual Set keySet()
		{
			return new View(this, true);
		}

		public virtual Collection values()
		{
			return new View(this, false);
		}

		/// <summary>The keys or the values of the map; removal goes through to the map.</summary>
		private sealed class View : java.lang.Object, Set
		{
			private readonly AbstractMap map;
			private readonly bool keys;

			internal View(AbstractMap map, bool keys)
			{
				this.map = map;
				this.keys = keys;
			}

			public int size()
			{
				lock (map.entries)
				{
					return map.entries.Count;
				}
			}

			public bool isEmpty()
			{
				return size() == 0;
			}

			public bool remove(object o)
			{
				lock (map.entries)
				{
					foreach (KeyValuePair<object, object> entry in map.entries)
					{
						if (Equals(keys ? entry.Key : entry.Value, o))
						{
							map.entries.Remove(entry.Key);
							return true;
						}
					}
					return false;
				}
			}

			public Iterator iterator()
			{
				ArrayList copy = new ArrayList();
				lock (map.entries)
				{
					foreach (KeyValuePair<object, object> entry in map.entries)
					{
						copy.add(keys ? entry.Key : entry.Value);
					}
				}
				return copy.iterator();
			}
		}
	}
}
