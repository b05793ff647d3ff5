namespace com.calranex.cti.client
{
	/// <summary>A session with a CTI Manager for one login: open it, use its devices, close it.</summary>
	public interface ICCNProvider
	{
		void Open(ICCNProviderEvents listener);

		java.util.Enumeration EnumerateDevices();

		void Close();
	}
}
