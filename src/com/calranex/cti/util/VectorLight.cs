namespace com.calranex.cti.util
{
	/// <summary>
	/// A growable list without locking of its own; callers that share one synchronize on it.
	/// </summary>
	public class VectorLight : java.lang.Object
	{
		private object[] elementData;

		private int elementCount;

		public VectorLight()
		{
			elementData = new object[10];
		}

		public virtual void addElement(object obj)
		{
			if (elementCount == elementData.Length)
			{
				object[] larger = new object[elementData.Length * 2];
				global::System.Array.Copy(elementData, larger, elementCount);
				elementData = larger;
			}
			elementData[elementCount++] = obj;
		}

		/// <summary>Removes the first element that equals obj; false when there is none.</summary>
		public virtual bool removeElement(object obj)
		{
			for (int i = 0; i < elementCount; i++)
			{
				if (obj.Equals(elementData[i]))
				{
					global::System.Array.Copy(elementData, i + 1, elementData, i, elementCount - i - 1);
					elementData[--elementCount] = null;
					return true;
				}
			}
			return false;
		}

		/// <summary>Adds each element of the iterator that is not in the list yet.</summary>
		public virtual void addConditionally(Iterator elements)
		{
			while (elements.hasMoreElements())
			{
				object obj = elements.nextElement();
				if (!contains(obj))
				{
					addElement(obj);
				}
			}
		}

		public virtual void removeAllElements()
		{
			for (int i = 0; i < elementCount; i++)
			{
				elementData[i] = null;
			}
			elementCount = 0;
		}

		public virtual int size()
		{
			return elementCount;
		}

		public virtual bool isEmpty()
		{
			return elementCount == 0;
		}

		public virtual object firstElement()
		{
			if (elementCount == 0)
			{
				throw new global::java.util.NoSuchElementException();
			}
			return elementData[0];
		}

		/// <summary>Whether an element equals obj.</summary>
		public virtual bool contains(object obj)
		{
			for (int i = 0; i < elementCount; i++)
			{
				if (obj.Equals(elementData[i]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Walks the elements in order as they stand when each one is read.
		/// </summary>
		public virtual Iterator elements()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Walks the elements in order as they stand when each one is read.
		/// </summary>
		public virtual global::java.util.Enumeration enumerate()
		{
			return new Enumerator(this);
		}

		private sealed class Enumerator : java.lang.Object, global::java.util.Enumeration, Iterator
		{
			private readonly VectorLight vector;

			private int index;

			internal Enumerator(VectorLight vector)
			{
				this.vector = vector;
			}

			public bool hasMoreElements()
			{
				return index < vector.elementCount;
			}

			public object nextElement()
			{
				if (index >= vector.elementCount)
				{
					throw new global::java.util.NoSuchElementException();
				}
				return vector.elementData[index++];
			}
		}
	}
}
