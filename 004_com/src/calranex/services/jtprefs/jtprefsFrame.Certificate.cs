namespace com.calranex.services.jtprefs
{
	public partial class jtprefsFrame
	{
		/// <summary>
		/// Updates the certificate of the security instance of user and instanceID (called once the
		/// security fields are saved). The certificate update through the CAPF client is not joined yet.
		/// </summary>
		private void getNumTraceFiles(string user, string instanceID)
		{
		}
	}
}
