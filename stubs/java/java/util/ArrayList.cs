// Stand-in for the Java class library (java.util), built on .NET: only the members that the project's code calls.
namespace java.util
{
	public partial class ArrayList : java.lang.Object, List
	{
		private readonly global::System.Collections.Generic.List<object> items = new global::System.Collections.Generic.List<object>();

		public ArrayList()
		{
		}

		public virtual int size() { return items.Count; }
		public virtual bool isEmpty() { return items.Count == 0; }
		public virtual bool add(object o) { items.Add(o); return true; }
		public virtual bool remove(object o) { return items.Remove(o); }
		public virtual bool contains(object o) { return items.Contains(o); }
		public virtual object get(int index) { return items[index]; }

		/// <summary>The elements in an array of a's type (a itself when it is long enough).</summary>
		public virtual object[] toArray(object[] a)
		{
			if (a.Length < items.Count)
			{
				a = (object[])global::System.Array.CreateInstance(a.GetType().GetElementType(), items.Count);
			}
			items.CopyTo(a);
			return a;
		}

		public virtual Iterator iterator()
		{
			return new Itr(items);
		}

		/// <summary>The elements as Java prints a list: "[a, b]".</summary>
		public override string toString()
		{
			return "[" + string.Join(", ", items) + "]";
		}

		private sealed class Itr : java.lang.Object, Iterator
		{
			private readonly global::System.Collections.Generic.List<object> items;
			private int next;

			internal Itr(global::System.Collections.Generic.List<object> items)
			{
				this.items = items;
			}

			public bool hasNext()
			{
				return next < items.Count;
			}

			object Iterator.next()
			{
				return items[next++];
			}
		}
	}
}
