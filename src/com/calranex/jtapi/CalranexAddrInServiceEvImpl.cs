namespace com.calranex.jtapi
{
	/// <summary>Sent to an address's observers when its line comes into service.</summary>
	public sealed class CalranexAddrInServiceEvImpl : EvImpl, extensions.CalranexAddrInServiceEv
	{
		public const int ID = 1113;

		internal CalranexAddrInServiceEvImpl() : base("CalranexAddrInServiceEv")
		{
		}

		public override int getID()
		{
			return ID;
		}
	}
}
