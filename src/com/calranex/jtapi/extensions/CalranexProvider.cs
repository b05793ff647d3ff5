namespace com.calranex.jtapi.extensions
{
	/// <summary>
	/// A JTAPI provider of the CTI Manager: besides the terminals of its login it can make a terminal
	/// for any device it is allowed to observe.
	/// </summary>
	public interface CalranexProvider : javax.telephony.Provider
	{
		/// <summary>The terminal of the named device, fetched from the CTI Manager when the provider
		/// does not know it yet; a device the CTI Manager does not know throws InvalidArgumentException.</summary>
		CalranexTerminal createTerminal(string name);
	}
}
