namespace com.calranex.jtapi
{
	/// <summary>
	/// Sent to a terminal's observers when its phone comes into service.
	/// </summary>
	public sealed class CalranexTermInServiceEvImpl : EvImpl, com.calranex.jtapi.extensions.CalranexTermInServiceEv
	{
		internal CalranexTermInServiceEvImpl() : base("CalranexTermInServiceEv")
		{
		}

		public override int getID()
		{
			return com.calranex.jtapi.extensions.CalranexTermInServiceEv.__Fields.ID;
		}
	}
}
