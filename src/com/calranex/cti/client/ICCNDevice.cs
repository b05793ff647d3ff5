namespace com.calranex.cti.client
{
	/// <summary>A phone or other device the provider controls.</summary>
	public interface ICCNDevice
	{
		string getName();

		bool isOpen();

		java.util.Enumeration EnumerateLines();

		void Open(ICCNDeviceEvents observer, int softkeyApplicationId);

		byte[] SendDeviceDataObject(byte[] deviceDataObj, int mediaResourceId);

		void Close();
	}
}
