using com.calranex.cti.client;

namespace com.calranex.jtapi
{
	/// <summary>
	/// A directory number of the provider: a line of one of its devices.
	/// </summary>
	public class AddressImpl : java.lang.Object, javax.telephony.Address
	{
		private readonly ICCNLine line;

		internal AddressImpl(ICCNLine line)
		{
			this.line = line;
		}

		public virtual string getName()
		{
			return line.getName();
		}

		public override string toString()
		{
			return getName();
		}
	}
}
