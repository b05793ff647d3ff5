/*
 * Announces that a transfer started, and has two ways of being built. The first attaches the event
 * to the final call. The second is for when the final call is not yet known: it attaches the event
 * to the transferred call and leaves finalCall null. Both keep the controller's terminal
 * connections, address, controlling terminal connection and device name for the getters and
 * toString. getID returns the ID declared on CalranexTransferStartEv.
 */
using com.calranex.jtapi.extensions;

namespace com.calranex.jtapi
{
	/// <summary>
	/// A transfer has started: sent on the transferred (consult) call to the observers of both calls.
	/// </summary>
	public sealed class CalranexTransferStartEvImpl : CallEvImpl, CalranexTransferStartEv
	{
		private readonly CallImpl finalCall;
		private readonly CallImpl transferredCall;
		private readonly javax.telephony.TerminalConnection[] transferController;
		private readonly AddressImpl transferControllerAddress;
		private readonly javax.telephony.TerminalConnection transferControllerConnection;
		private readonly string controllerDeviceName;

		internal CalranexTransferStartEvImpl(CallImpl finalCall, int cause, int metaCode, CallImpl transferredCall, javax.telephony.TerminalConnection[] transferController, AddressImpl transferControllerAddress, javax.telephony.TerminalConnection transferControllerConnection, string controllerDeviceName)
			: base("CalranexTransferStartEv", finalCall, cause, metaCode, 0)
		{
			this.finalCall = finalCall;
			this.transferredCall = transferredCall;
			// The array is stored by reference, so a caller that changes its length later changes
			// the count that toString prints.
			this.transferController = transferController;
			this.transferControllerAddress = transferControllerAddress;
			this.transferControllerConnection = transferControllerConnection;
			this.controllerDeviceName = controllerDeviceName;
		}

		/// <summary>A transfer whose final call is not known yet: the event is on the transferred call.</summary>
		internal CalranexTransferStartEvImpl(int cause, int metaCode, CallImpl transferredCall, javax.telephony.TerminalConnection[] transferController, AddressImpl transferControllerAddress, javax.telephony.TerminalConnection transferControllerConnection, string controllerDeviceName)
			: base("CalranexTransferStartEv", transferredCall, cause, metaCode, 0)
		{
			// finalCall stays null on this path, so getFinalCall returns null and toString prints
			// final=null.
			this.transferredCall = transferredCall;
			this.transferController = transferController;
			this.transferControllerAddress = transferControllerAddress;
			this.transferControllerConnection = transferControllerConnection;
			this.controllerDeviceName = controllerDeviceName;
		}

		internal static void EnsureLoaded()
		{
		}

		public override int getID()
		{
			return CalranexTransferStartEv.__Fields.ID;
		}

		public javax.telephony.Call getFinalCall()
		{
			return finalCall;
		}

		public javax.telephony.Call getTransferredCall()
		{
			return transferredCall;
		}

		public javax.telephony.Address getTransferControllerAddress()
		{
			return transferControllerAddress;
		}

		public override string toString()
		{
			// Prints the controller's name or null, the device name, the controlling connection,
			// and how many controller terminal connections there are. The count is 0 when the
			// array is null; for example, a two-element array prints controllers=2.
			return new java.lang.StringBuffer().append(base.toString()).append(" final=").append(finalCall).append(" transferred=").append(transferredCall).append(" controller=").append(transferControllerAddress == null ? null : transferControllerAddress.getName()).append(" device=").append(controllerDeviceName).append(" controllerConnection=").append(transferControllerConnection).append(" controllers=").append(transferController == null ? 0 : transferController.Length).toString();
		}
	}
}
