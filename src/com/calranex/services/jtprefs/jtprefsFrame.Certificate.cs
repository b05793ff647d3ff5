using com.calranex.jtapi;
using com.calranex.services.CAPFClient.client;
using com.calranex.services.CAPFClient.client.implementation;

namespace com.calranex.services.jtprefs
{
	public partial class jtprefsFrame
	{
		/// <summary>
		/// Updates the certificate of the security instance of user and instanceID (called once the
		/// security fields are saved): enrols with the instance's CAPF server through the CAPF client
		/// and shows whether it was stored, or the CAPF server's reason.
		/// </summary>
		private void updateCertificate(string user, string instanceID)
		{
			string port = djy.getSecurityPropertyForInstance(user, instanceID, JTAPIProperties.SECURITY_CAPF_PORT);
			CAPFClientMgrImpl capfClient = new CAPFClientMgrImpl();
			com.calranex.services.CAPFClient.CAPFCertInstallStatus status = capfClient.installCertificate(djy.getSecurityPropertyForInstance(user, instanceID, JTAPIProperties.SECURITY_CAPF_SERVER),
				port == null || port.Length == 0 ? CAPFClientMgr.CAPF_SERVER_PORT : java.lang.Integer.parseInt(port), user, instanceID,
				djy.getSecurityPropertyForInstance(user, instanceID, JTAPIProperties.SECURITY_AUTHORIZATION_CODE),
				djy.getSecurityPropertyForInstance(user, instanceID, JTAPIProperties.SECURITY_CERTIFICATE_PATH),
				djy.getSecurityPropertyForInstance(user, instanceID, JTAPIProperties.SECURITY_CERT_STORE_PASSPHRASE));
			if (status.isSuccess())
			{
				javax.swing.JOptionPane.showMessageDialog(this, dkg.getString("KEY_CERTIFICATE_UPDATED"), dkg.getString("KEY_UPDATE_CERTIFICATE"), javax.swing.JOptionPane.INFORMATION_MESSAGE);
				return;
			}
			javax.swing.JOptionPane.showMessageDialog(this, new java.lang.StringBuffer().append(dkg.getString("KEY_CERTIFICATE_NOT_UPDATED")).append(" ").append(CAPFClientMgrImpl.reasonName(status.getReason()))
				.append(" (").append(capfClient.getReasonInfo()).append(")").toString(), dkg.getString("KEY_UPDATE_CERTIFICATE"), javax.swing.JOptionPane.ERROR_MESSAGE);
		}
	}
}
