namespace com.calranex.jtapi.extensions
{
	/// <summary>
	/// Implemented by the JTAPI exceptions of com.calranex.jtapi: the error code they carry, and its
	/// name and description.
	/// </summary>
	public interface CalranexJtapiException
	{
		int getErrorCode();

		string getErrorName(int errorCode);

		string getErrorName();

		string getErrorDescription(int errorCode);

		string getErrorDescription();
	}
}
