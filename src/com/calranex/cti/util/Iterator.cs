namespace com.calranex.cti.util
{
	/// <summary>Walks the elements of a VectorLight.</summary>
	public interface Iterator
	{
		bool hasMoreElements();

		object nextElement();
	}
}
