namespace com.calranex.jtapi
{
	/// <summary>
	/// The base of the JTAPI events: each has an id and a name, which it prints as.
	/// </summary>
	public abstract class EvImpl : java.lang.Object, javax.telephony.events.Ev
	{
		private readonly string name;

		internal EvImpl(string name)
		{
			this.name = name;
		}

		public abstract int getID();

		public override string toString()
		{
			return name;
		}
	}
}
