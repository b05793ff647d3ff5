/*
 * Mutable result of a certificate install, holding a success flag and a reason; the no-argument
 * constructor leaves false and 0.
 */
using IKVM.Attributes;

namespace com.calranex.services.CAPFClient.client.implementation
{
	[Implements(new string[]
	{
		"com.calranex.services.CAPFClient.CAPFCertInstallStatus"
	})]
	public class CAPFCertInstallStatusImpl : java.lang.Object, CAPFCertInstallStatus
	{
		private bool success;

		// An int, while CAPFReason codes are bytes; no range is checked here.
		private int reason;

		[LineNumberTable(new byte[]
		{
			159,
			169,
			104
		})]
		public CAPFCertInstallStatusImpl()
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			135,
			130,
			104,
			103,
			103
		})]
		public CAPFCertInstallStatusImpl(bool success, int reason)
		{
			this.success = success;
			this.reason = reason;
		}

		public virtual bool isSuccess()
		{
			return this.success;
		}

		public virtual int getReason()
		{
			return this.reason;
		}

		public virtual void setReason(int reason)
		{
			this.reason = reason;
		}

		public virtual void setSuccess(bool success)
		{
			this.success = success;
		}
	}
}
