/*
 * Announces that a transfer ended and whether it succeeded. The base receives the final call with
 * a reason of 0, so the event is raised on that call. The transferred call, the controller's
 * address and the success flag are kept for the getters and toString. getID returns the ID
 * declared on CalranexTransferEndEv.
 */
using com.calranex.jtapi.extensions;

namespace com.calranex.jtapi
{
	/// <summary>
	/// A transfer has ended, successfully or not: sent on the final call to the observers of both calls.
	/// </summary>
	public sealed class CalranexTransferEndEvImpl : CallEvImpl, CalranexTransferEndEv
	{
		private readonly CallImpl finalCall;
		private readonly CallImpl transferredCall;
		private readonly AddressImpl transferControllerAddress;
		private readonly bool success;

		internal CalranexTransferEndEvImpl(CallImpl finalCall, int cause, int metaCode, CallImpl transferredCall, javax.telephony.TerminalConnection[] transferController, AddressImpl transferControllerAddress, javax.telephony.TerminalConnection transferControllerConnection, bool success)
			: base("CalranexTransferEndEv", finalCall, cause, metaCode, 0)
		{
			this.finalCall = finalCall;
			this.transferredCall = transferredCall;
			this.transferControllerAddress = transferControllerAddress;
			this.success = success;
		}

		internal static void EnsureLoaded()
		{
		}

		public override int getID()
		{
			return CalranexTransferEndEv.__Fields.ID;
		}

		public javax.telephony.Call getFinalCall()
		{
			return finalCall;
		}

		public javax.telephony.Call getTransferredCall()
		{
			return transferredCall;
		}

		public bool isSuccess()
		{
			return success;
		}

		public override string toString()
		{
			// A null controller address prints as null without calling getName. Both calls are
			// appended through their own string form, and a null call prints as null.
			return new java.lang.StringBuffer().append(base.toString()).append(" final=").append(finalCall).append(" transferred=").append(transferredCall).append(" controller=").append(transferControllerAddress == null ? null : transferControllerAddress.getName()).append(" success=").append(success).toString();
		}
	}
}
