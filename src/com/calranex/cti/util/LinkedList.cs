namespace com.calranex.cti.util
{
	/// <summary>A list that keeps its elements in the order they were added.</summary>
	public class LinkedList : java.lang.Object
	{
		private readonly VectorLight elements = new VectorLight();

		public virtual void addElement(object obj)
		{
			elements.addElement(obj);
		}

		/// <summary>The first element, or null when the list is empty.</summary>
		public virtual object head()
		{
			return elements.isEmpty() ? null : elements.firstElement();
		}
	}
}
