namespace com.calranex.jtapi
{
	/// <summary>The events a call's engine has queued for its next delivery, in order.</summary>
	public sealed class EventVector : java.lang.Object
	{
		private readonly java.util.Vector events = new java.util.Vector();

		internal void addElement(object ev)
		{
			events.addElement(ev);
		}

		internal java.util.Enumeration elements()
		{
			return events.elements();
		}

		internal object firstElement()
		{
			return events.size() == 0 ? null : events.elementAt(0);
		}

		internal int size()
		{
			return events.size();
		}
	}
}
