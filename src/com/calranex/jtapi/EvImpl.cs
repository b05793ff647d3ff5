namespace com.calranex.jtapi
{
	/// <summary>
	/// The base of the JTAPI events: each has an id, a name, which it prints as, a cause and the
	/// meta code of the batch it is delivered in; the first event of a batch starts a new meta event.
	/// </summary>
	public abstract class EvImpl : java.lang.Object, javax.telephony.events.Ev
	{
		private readonly string name;

		private readonly int cause;

		private int metaCode;

		private bool newMetaEvent;

		internal EvImpl(string name) : this(name, 100, 136)
		{
		}

		internal EvImpl(string name, int cause, int metaCode)
		{
			this.name = name;
			this.cause = cause;
			this.metaCode = metaCode;
		}

		public abstract int getID();

		public int getCause()
		{
			return cause;
		}

		public int getMetaCode()
		{
			return metaCode;
		}

		internal void setMetaCode(int metaCode)
		{
			this.metaCode = metaCode;
		}

		public bool isNewMetaEvent()
		{
			return newMetaEvent;
		}

		/// <summary>Marks the event as the first of its meta event.</summary>
		internal void I()
		{
			newMetaEvent = true;
		}

		public override string toString()
		{
			return name;
		}
	}
}
