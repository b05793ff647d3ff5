namespace com.calranex.jtapi.extensions
{
	/// <summary>A directory number of the CTI Manager, in its partition.</summary>
	public interface CalranexAddress : javax.telephony.Address
	{
		/// <summary>The kind of party the address stands for.</summary>
		int getType();

		string getPartition();

		/// <summary>IN_SERVICE while the address's line is open and in service, else OUT_OF_SERVICE.</summary>
		int getState();

		/// <summary>The interface's constants, in IKVM's form.</summary>
		public static class __Fields
		{
			public const int OUT_OF_SERVICE = 0;

			public const int IN_SERVICE = 1;
		}
	}
}
