namespace com.calranex.services.CAPFClient
{
	/// <summary>
	/// The result of one certificate install: whether it succeeded, and its CAPFReason code.
	/// </summary>
	public interface CAPFCertInstallStatus
	{
		bool isSuccess();

		int getReason();

		void setReason(int reason);

		void setSuccess(bool success);
	}
}
